<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ConnectionOnlyPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：在页面标记中设置属性：客户</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>在页面标记中设置属性：客户</h3>
<p>代码中只设置了连接字符串，表名、列表语句和风格都写在页面的 DTable 标记里。</p>
<dtable:dTable id="DTable1" runat="server" TableName="客户" List_SQL="select 客户_id,公司名称,联系人姓名,城市,电话 from 客户 order by 客户_id" List_StyNum="1" />
</td>
</tr>
</table>
</body>
</html>
