<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ConnectionOnlyPageAlt" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：在页面标记中设置属性：订单查询</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>在页面标记中设置属性：订单查询</h3>
<p>代码中只设置了连接字符串，其余属性（表名、列表语句、每页条数、风格）都写在页面的 DTable 标记里。</p>
<dtable:dTable id="DTable1" runat="server" TableName="订单查询" List_SQL="select 订单id,客户id,订购日期,货主名称,货主城市,运货费 from 订单查询 order by 订单id desc" Page_Size="15" List_StyNum="2" />
</td>
</tr>
</table>
</body>
</html>
