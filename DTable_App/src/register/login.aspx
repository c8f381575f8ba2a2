<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.register.login" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>用户登录</title>
</head>
<body>
<h3>用户登录</h3>
<form id="Form1" method="post" runat="server">
<table border="0" cellpadding="3" cellspacing="0">
<tr><td>用户名:</td><td><asp:TextBox id="yhm" runat="server" /></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="mm" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码:</td><td><asp:TextBox id="yzm" runat="server" /></td></tr>
<tr><td>记住密码:</td><td><select name="ls">
<option value="0">每次登录</option>
<option value="7">1周</option>
<option value="30">1月</option>
<option value="365" selected>1年</option>
</select></td></tr>
<tr><td>&nbsp;</td><td><asp:Button id="login_send" runat="server" Text="登录" /></td></tr>
</table>
</form>
<p><a href="default.aspx">注册新用户</a> | <a href="../DTableBBS/default.aspx">返回论坛</a></p>
</body>
</html>
