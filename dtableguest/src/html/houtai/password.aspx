<%@ Page language="c#" AutoEventWireup="false" Inherits="dtableguest.html.houtai.password" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>管理员密码</title>
</head>
<body>
<h3>管理员密码</h3>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
