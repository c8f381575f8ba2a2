<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.admin.left" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>管理菜单</title>
</head>
<body>
<p><strong>后台管理</strong></p>
<dmenu:Dmenu id="Dmenu1" runat="server" />
<p><a href="left.aspx?loginOut=true">退出登录</a></p>
</body>
</html>
