<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ColumnTypeDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：行首列的类型</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>行首列的类型</h3>
<p>List_NumCol 决定每行前面显示什么：单选按钮、复选框、序号、一段 HTML，或按条件显示的文字（城市为北京的显示“来自首都”）。选择的类型会记在 Cookie 中。</p>
<p><a href="?type=radio">单选按钮</a> | <a href="?type=checkbox">复选框</a> | <a href="?type=number">序号</a> | <a href="?type=html">HTML</a> | <a href="?type=condition">条件</a></p>
<p><asp:Label id="Label1" runat="server" /></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
