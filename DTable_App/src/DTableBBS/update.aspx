<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.update" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛 - 管理</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → <asp:Label id="L_list" runat="server" /></td>
<td align="right"><asp:Label id="L_user" runat="server" /></td>
</tr>
</table>
<asp:Image id="Img_addnew" runat="server" ImageUrl="img_bbs/addnew.gif" Visible="false" />
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
