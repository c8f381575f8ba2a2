<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.test" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：部门树</title>
</head>
<body>
<h3>部门树</h3>
<p>不用 DTable，直接从部门表 bm_tb 递归生成一个按层次缩进的下拉菜单，这就是 treemenu 格式的原理。</p>
<p><asp:Label id="Label1" runat="server" /></p>
</body>
</html>
