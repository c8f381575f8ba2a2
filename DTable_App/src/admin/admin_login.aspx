<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.admin.Admin_login" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>管理员登录</title>
</head>
<body>
<h3>管理员登录</h3>
<form id="Form1" method="post" runat="server">
<table border="0" cellpadding="3" cellspacing="0">
<tr><td>用户名:</td><td><asp:TextBox id="Admin_User" runat="server" /></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="Admin_Pw" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码:</td><td><asp:TextBox id="Admin_yzm" runat="server" /> <asp:Label id="L_yzm" runat="server" /></td></tr>
<tr><td>&nbsp;</td><td><asp:Button id="Button1" runat="server" Text="登录" /></td></tr>
</table>
</form>
</body>
</html>
