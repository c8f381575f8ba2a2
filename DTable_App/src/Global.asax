<%@ Application Inherits="DTable_App.Global" %>
