<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ae006" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：HTML 编辑器 (htmledit)</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>HTML 编辑器 (htmledit)</h3>
<p>在 ae005 的基础上增加简介字段，用 HTML 编辑器编辑，插入的图片保存在 htmlimg/。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
