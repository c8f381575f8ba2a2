<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.OrderQueryPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：自定义格式 (custom)</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>自定义格式 (custom)</h3>
<p>用 {0:yy/MM/dd}、{0:MM-dd}、{0:d}、{0:c2} 等格式字符串和 HTML 显示日期、金额和文字。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
