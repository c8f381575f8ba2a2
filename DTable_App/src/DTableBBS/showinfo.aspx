<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.showinfo" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛 - 公告</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr><td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → 公告: <asp:Label id="L_title1" runat="server" /></td></tr>
</table>
<h3><asp:Label id="L_title" runat="server" /></h3>
<asp:Label id="L_text" runat="server" />
<p><asp:Label id="L_mg" runat="server" /></p>
</body>
</html>
