<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.userinfor" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：会员信息</title>
</head>
<body>
<h3>会员信息</h3>
<p>登录后在这里查看您的会员资料。</p>
<p><a href="login.aspx">登录</a></p>
<p><asp:Label id="Label1" runat="server" /></p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
