<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTablePhoto.list" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>在线相册</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx">在线相册</a> → <asp:Label id="L_user" runat="server" /> 的相册</td>
<td align="right"><asp:Label id="L_yhm" runat="server" /> <asp:Label id="L_addnew" runat="server" Text="添加相册" /></td>
</tr>
<tr><td colspan="2">照片: <asp:Label id="L_zs" runat="server" /> &nbsp; 公开: <asp:Label id="L_gks" runat="server" /> &nbsp; 未公开: <asp:Label id="L_wgks" runat="server" /> &nbsp; 今日上传: <asp:Label id="L_today" runat="server" /> &nbsp; 相册: <asp:Label id="L_xcs" runat="server" /></td></tr>
<tr><td colspan="2">热门照片:<br><asp:Label id="L_top5" runat="server" /></td></tr>
</table>
<dtable:dTable id="DTable1" runat="server" />
<asp:Label id="L_bbsname" runat="server" Visible="false" />
<asp:Label id="L_loginInfo" runat="server" Visible="false" />
<asp:Label id="L_hys" runat="server" Visible="false" />
<asp:Label id="L_lastuser" runat="server" Visible="false" />
<asp:Label id="L_zts" runat="server" Visible="false" />
<asp:Label id="L_yesday" runat="server" Visible="false" />
<asp:Label id="L_hideinput" runat="server" Visible="false" />
</body>
</html>
