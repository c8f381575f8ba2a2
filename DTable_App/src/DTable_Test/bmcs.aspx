<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.bmcs" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：树形下拉菜单 (treemenu)</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>树形下拉菜单 (treemenu)</h3>
<p>部门表 bm_tb 的上级部门用树形下拉菜单选择，菜单按层次缩进。</p>
<p><a href="bmcs.aspx">普通树形菜单</a> | <a href="?type=1">每一层用不同的颜色</a></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
