<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.PagingStyleDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：分页的样式</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>分页的样式</h3>
<p>Page_Align、Page_Pos、Page_ViewMode 和 Page_Html_* 决定分页导航的位置、对齐和样式，可以用下面的链接切换。</p>
<p><a href="?algin=left">居左</a> | <a href="?algin=right">居右</a> | <a href="?algin=center">居中</a> | <a href="?algin=text">文字</a> | <a href="?algin=ioc">图标</a> | <a href="?algin=top">上方</a> | <a href="?algin=dow">下方</a> | <a href="?algin=topdow">上下都有</a> | <a href="?algin=1">模式 1</a> | <a href="?algin=2">模式 2</a> | <a href="?algin=3">模式 3</a></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
