<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.DoubleClickDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：双击一行</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>双击一行</h3>
<p>List_DBClick 设置双击一行时做什么：显示详细内容或者编辑该记录。</p>
<p><a href="?dbclick=show">双击显示</a> | <a href="?dbclick=edit">双击编辑</a></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
