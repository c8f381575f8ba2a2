<%@ Page language="c#" AutoEventWireup="false" Inherits="mydtable.AttributePage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>属性列表</title>
</head>
<body>
<h3>属性列表</h3>
<p>可以按属性、属性说明和分类查询；点击行首展开属性说明，在列表上点右键打开菜单。</p>
<input type="button" value="查询" onclick="showdtablesearchlay();">
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
