<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.MenuAndConnectionPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：在页面标记中设置属性：雇员</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>在页面标记中设置属性：雇员</h3>
<p>代码中只设置了菜单和连接字符串，表名、列表语句和添加、编辑功能都写在页面的 DTable 标记里。</p>
<dtable:dTable id="DTable1" runat="server" TableName="雇员" List_SQL="select 雇员ID,姓氏,名字,职务 from 雇员 order by 雇员ID desc" Edit_EnableAdd="true" Edit_EnableEdt="true" ShowBtn_All="true" List_StyNum="3" />
</td>
</tr>
</table>
</body>
</html>
