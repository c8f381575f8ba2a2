<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.login" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=gb2312"><title>示例站点登录</title></head>
<body>
<h3>示例站点登录</h3>
<form method="post" action="login.aspx">
<table>
<tr><td>用户名:</td><td><input type="text" name="username"></td></tr>
<tr><td>密码:</td><td><input type="password" name="password"></td></tr>
<tr><td colspan="2"><input type="submit" value="登录"></td></tr>
</table>
</form>
</body>
</html>
