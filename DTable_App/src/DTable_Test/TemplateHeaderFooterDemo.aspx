<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.TemplateHeaderFooterDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：页眉和页脚模板</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>页眉和页脚模板</h3>
<p>除了标题行和奇偶行模板，List_Templ_Top 和 List_Templ_Bottom 在列表的上方和下方加上页眉和页脚。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
