<%@ Page language="c#" AutoEventWireup="false" Inherits="dtableguest.html.show_add" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>发表留言</title>
</head>
<body>
<h3>发表留言</h3>
<p><a href="show.aspx">返回留言列表</a></p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
