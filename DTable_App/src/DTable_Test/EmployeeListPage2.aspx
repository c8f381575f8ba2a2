<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeListPage2" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：按钮的位置</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>按钮的位置</h3>
<p>List_BtnPos 决定添加、编辑等按钮显示在什么位置，可以用下面的链接切换。</p>
<p><a href="?s=0">List_BtnPos=0</a> | <a href="?s=1">List_BtnPos=1</a></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
