<%@ Page language="c#" AutoEventWireup="false" Inherits="dtableguest.html.houtai.ly_gl" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>留言管理</title>
</head>
<body>
<h3>留言管理</h3>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
