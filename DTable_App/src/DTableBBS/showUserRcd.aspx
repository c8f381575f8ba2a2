<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.showUserRcd" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>用户帖子列表</title>
</head>
<body>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
