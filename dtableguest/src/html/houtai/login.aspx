<%@ Page language="c#" AutoEventWireup="false" Inherits="dtableguest.html.houtai.login" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
<title>留言板管理登录</title>
</head>
<body>
<h3>留言板管理登录</h3>
<form method="post" action="login_1.aspx">
<table border="0" cellpadding="4" cellspacing="0">
<tr><td>用户名：</td><td><input type="text" name="textuser" id="textuser"></td></tr>
<tr><td>密码：</td><td><input type="password" name="textpw" id="textpw"></td></tr>
<tr><td></td><td><input type="submit" name="Submit" value="登录"></td></tr>
</table>
</form>
<p><a href="../show.aspx">返回留言板</a></p>
</body>
</html>
