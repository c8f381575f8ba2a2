<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeListPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：添加、编辑和指定字段</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>添加、编辑和指定字段</h3>
<p>Edit_FieldList 和 Show_FieldList 指定编辑和显示哪些字段；姓氏设为 userid 格式，必须是 1 到 10 位且不能重复。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
