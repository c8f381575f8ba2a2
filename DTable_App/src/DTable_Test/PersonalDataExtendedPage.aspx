<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.PersonalDataExtendedPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：布尔、日期和电子邮件字段</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>布尔、日期和电子邮件字段</h3>
<p>是否党员用 boolean 格式（是/否），出生日期用 datetime 格式，电子邮件用 email 格式检查。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
