<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ae_019" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：用模板生成静态页面</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>用模板生成静态页面</h3>
<p>添加或编辑新闻时，DTable 按模板 newstemplate.htm 在 outhtml/ 中生成静态的 html 页面；列表中的链接地址指向生成的页面。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
