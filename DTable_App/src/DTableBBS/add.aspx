<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.add" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛 - 发表新帖</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → <asp:Label id="L_list" runat="server" /> → 发表新帖</td>
<td align="right">用户: <asp:Label id="L_user" runat="server" /></td>
</tr>
<tr><td colspan="2"><asp:Image id="Img_addnew" runat="server" ImageUrl="img_bbs/addnew.gif" AlternateText="发表新帖" style="cursor:pointer" /> <asp:Label id="Label2" runat="server" /></td></tr>
</table>
<dtable:dTable id="DTable1" runat="server" />
<asp:Label id="L_login" runat="server" />
<asp:Label id="L_script" runat="server" />
</body>
</html>
