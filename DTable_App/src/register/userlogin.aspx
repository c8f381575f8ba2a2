<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.register.userlogin" %>
