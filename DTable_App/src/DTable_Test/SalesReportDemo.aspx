<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.SalesReportDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：合计和隐藏的查询表单</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>合计和隐藏的查询表单</h3>
<p>销售额一列自动合计并显示 ￥ (autosum)；查询表单为隐藏的自动模式 (Search_Mode=3)，可以按产品和发货季度查询。</p>
<input type="button" value="调出内置查询" onclick="showdtablesearchlay();">
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
