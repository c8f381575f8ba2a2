<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.outexcel" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：属性表</title>
</head>
<body>
<h3>属性表</h3>
<p>属性表的全部记录，每页 200 条，便于复制到 Excel 中。</p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
