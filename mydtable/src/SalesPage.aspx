<%@ Page language="c#" AutoEventWireup="false" Inherits="mydtable.SalesPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>1997年产品销售额</title>
</head>
<body>
<h3>1997年产品销售额</h3>
<p>销售额一列自动合计，并显示货币符号 ￥。</p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
