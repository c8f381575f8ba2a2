<%@ Page language="c#" AutoEventWireup="false" Inherits="dtableguest.html.show" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>留言板</title>
</head>
<body>
<h3>留言板</h3>
<p><a href="show_add.aspx?addnew=true">我要留言</a> | <a href="houtai/login.aspx">管理</a></p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
