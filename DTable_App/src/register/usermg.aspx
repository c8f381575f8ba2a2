<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.register.usermg" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>个人资料管理</title>
</head>
<body>
<h3>个人资料管理</h3>
<p><a href="../DTableBBS/default.aspx">返回论坛</a></p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
