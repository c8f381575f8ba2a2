<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.showuser" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛 - 会员列表</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → <a href="showuser.aspx">会员列表</a> <asp:Label id="L_user" runat="server" /> <asp:Label id="L_info" runat="server" /> <asp:Label id="L_link" runat="server" /></td>
<td align="right">
<form method="get" action="showuser.aspx">
用户名: <input type="text" name="username" size="12">
<asp:Label id="L_hideinput" runat="server" />
<input type="submit" value="查找"> | <a href="showuser.aspx?orderby=1">按发帖数排序</a>
</form>
</td>
</tr>
</table>
<dtable:dTable id="DTable1" runat="server" />
<asp:Label id="L_frame" runat="server" />
</body>
</html>
