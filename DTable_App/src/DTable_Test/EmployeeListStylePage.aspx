<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeListStylePage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：综合演示</title>
<script type="text/javascript">
function MM_jumpMenu(targ,selObj,restore)
{
	eval(targ.replace(/^_/,"")+".location='"+selObj.options[selObj.selectedIndex].value+"'");
	if (restore) selObj.selectedIndex=0;
}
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
<h3>综合演示</h3>
<p>在这一页可以试验 DTable 的大部分功能：子表、双层表头、表格风格、单列或双列的编辑表单、行首单选按钮或复选框、查询表单的模式和照片缩略图。</p>
<p><a href="?scbt=1">显示双层表头</a></p>
<p><asp:Label id="Label1" runat="server" /></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
