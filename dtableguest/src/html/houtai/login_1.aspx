<%@ Page language="c#" AutoEventWireup="false" Inherits="dtableguest.html.houtai.login_1" %>
