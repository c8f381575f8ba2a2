<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.PropertyListPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：DTable 属性对照表</title>
</head>
<body>
<h3>DTable 属性对照表</h3>
<p>DTable 各版本的属性名称对照：可以查询、点击列标题排序，并可以导出为 Excel 文件。</p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
