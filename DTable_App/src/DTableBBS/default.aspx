<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS._default" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><strong>DTable论坛</strong></td>
<td align="right"><a href="listTop.aspx">最新帖子</a> | <a href="showuser.aspx">会员列表</a> | <a href="../register/" target="_blank">注册</a> | <a href="../admin/default.html">管理</a></td>
</tr>
<tr><td colspan="2"><asp:Label id="L_loginInfo" runat="server" /></td></tr>
<tr><td colspan="2">公告: <asp:Label id="L_gg" runat="server" /></td></tr>
<tr><td colspan="2">会员: <asp:Label id="L_hys" runat="server" /> &nbsp; 最新会员: <asp:Label id="L_lastuser" runat="server" /> &nbsp; 主题: <asp:Label id="L_zts" runat="server" /> &nbsp; 帖子: <asp:Label id="L_zs" runat="server" /> &nbsp; 今日: <asp:Label id="L_today" runat="server" /> &nbsp; 昨日: <asp:Label id="L_yesday" runat="server" /></td></tr>
</table>
<asp:Label id="L_list" runat="server" />
<asp:Label id="L_top5" runat="server" />
</body>
</html>
