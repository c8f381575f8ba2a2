<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeChildTableDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：子表</title>
<script type="text/javascript">
function showchildclick(v)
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
<h3>子表</h3>
<p>List_Child 为每个雇员显示他经办的订单；点击子表的第 3 列和第 5 列时调用页面中的 JavaScript 函数 showchildclick。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
