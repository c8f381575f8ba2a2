<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ae002" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：图片和文件字段</title>
<script type="text/javascript">
function openimage(v)
{
	window.open('userfile/'+v);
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
<h3>图片和文件字段</h3>
<p>简介字段上传 Word 文件到 userfile/，身份证复印件上传图片并自动生成缩略图到 userfile/mini/；近照和证书是保存在数据库中的图片 (imagefield)。点击简介一列时调用页面中的 JavaScript 函数 openimage 打开该文件。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
