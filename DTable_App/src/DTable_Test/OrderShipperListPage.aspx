<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.OrderShipperListPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：可编辑的数据表格</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>可编辑的数据表格</h3>
<p>List_StyNum=22 把列表变成可以直接编辑的表格：日期、金额、下拉选择和复选框都可以在表格中修改后保存。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
