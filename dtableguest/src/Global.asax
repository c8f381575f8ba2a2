<%@ Application Inherits="dtableguest.Global" %>
