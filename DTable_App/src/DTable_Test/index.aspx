<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_Test.index" %>
