<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.SearchEditFieldsDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：查询字段和唯一性检查</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>查询字段和唯一性检查</h3>
<p>查询表单中姓名是一个从数据表生成的下拉菜单，出生日期按日期查询，是否党员按是/否查询；编辑时登录次数和手机不能与已有记录重复 (unique)。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
