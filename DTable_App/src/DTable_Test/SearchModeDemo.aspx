<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.SearchModeDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：查询表单的模式</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>查询表单的模式</h3>
<p>Search_Mode 决定内置查询表单的样子，可以用下面的链接切换；选择的模式会记在 Cookie 中。</p>
<p><a href="?lb=0">0 不显示</a> | <a href="?lb=1">1 自动模式</a> | <a href="?lb=2">2 高级模式</a> | <a href="?lb=3">3 隐藏的自动模式</a> | <a href="?lb=4">4 隐藏的高级模式</a></p>
<input type="button" value="调出内置查询" onclick="showdtablesearchlay();">
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
