<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ImageFieldTestPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：链接字段和文件上传</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>链接字段和文件上传</h3>
<p>简介字段上传 Word 简历，列表中显示为下载链接 (linkfield)；身份证复印件上传图片并显示缩略图。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
