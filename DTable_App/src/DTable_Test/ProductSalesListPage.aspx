<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ProductSalesListPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：条件格式和双击</title>
<script type="text/javascript">
function thedbclick(v)
{
	alert(v);
}
</script>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>条件格式和双击</h3>
<p>销售额大于等于 1000 的显示 ￥，小于 1000 的显示为红色删除线 (condition)；双击一行调用页面中的 JavaScript 函数 thedbclick，参数为第 5 列的值；行首复选框的值取第 4 列。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
