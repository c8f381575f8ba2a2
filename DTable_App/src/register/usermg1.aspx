<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.register.usermg1" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>个人资料管理</title>
</head>
<body>
<p>没有找到您的用户资料。<a href="login.aspx">重新登录</a> | <a href="../DTableBBS/default.aspx">返回论坛</a></p>
</body>
</html>
