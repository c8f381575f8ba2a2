<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.admin.administratorEDT" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>管理员用户管理</title>
</head>
<body>
<h3>管理员用户管理</h3>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
