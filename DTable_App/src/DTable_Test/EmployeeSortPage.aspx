<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeSortPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：点击列标题排序</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>点击列标题排序</h3>
<p>List_EnableSort 打开后，点击列标题即可按该列排序，再点一次反向排序；行首为复选框。</p>
<asp:Label id="Label1" runat="server" />
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
