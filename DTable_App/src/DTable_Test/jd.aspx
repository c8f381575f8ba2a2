<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.jd" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：客户列表</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>客户列表</h3>
<p>最简单的用法：只设置连接字符串 ConnStr、表名 TableName 和列表语句 List_SQL，DTable 就显示出分页的数据表。左边的菜单列出了全部示例。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
