<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.MessageBoardListPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：留言列表</title>
</head>
<body>
<h3>留言列表</h3>
<p>留言表 mestbl 的列表，列名用别名显示为中文。</p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
