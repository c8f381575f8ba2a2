<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableGuestBook.GuestBookList" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>留言板</title>
</head>
<body>
<h3>留言板</h3>
<dtable:dTable id="DTable1" runat="server" />
<p><strong>发表留言</strong></p>
<iframe src="show_add.aspx?addnew=true" width="100%" height="500" frameborder="0"></iframe>
</body>
</html>
