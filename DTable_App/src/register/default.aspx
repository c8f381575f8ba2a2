<%@ Page language="c#" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>用户注册</title>
</head>
<body>
<h3>用户注册</h3>
<p>已经注册? <a href="login.aspx">登录</a> | <a href="../DTableBBS/default.aspx">返回论坛</a></p>
<iframe src="reg.aspx?addnew=true" width="100%" height="400" frameborder="0"></iframe>
</body>
</html>
