<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.treetest" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例</title>
</head>
<body>
<h3>DTable示例</h3>
<p>本页没有内容。请从 <a href="jd.aspx">示例首页</a> 开始浏览各个示例。</p>
</body>
</html>
