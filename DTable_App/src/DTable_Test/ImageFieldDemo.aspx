<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ImageFieldDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：数据库图片和上传图片</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>数据库图片和上传图片</h3>
<p>近照是数据库中的图片字段 (imagefield)，身份证复印件是上传到 userfile/ 的图片 (urlimage)，列表中显示缩略图，点击打开原图。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
