<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ClickFieldDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：点击字段 (clickfield)</title>
<script type="text/javascript">
function MM_popupMsg(v)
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
<h3>点击字段 (clickfield)</h3>
<p>身份证复印件一列显示“点击查看图片”，点击时调用页面中的 JavaScript 函数 MM_popupMsg，参数为该列的值；近照是数据库中的图片。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
