<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTablePhoto.PhotoAdd" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>在线相册</title>
</head>
<body>
<p><a href="default.aspx">在线相册</a> → <asp:Label id="L_user" runat="server" /></p>
<dtable:dTable id="DTable1" runat="server" />
<asp:Label id="L_bbsname" runat="server" Visible="false" />
<asp:Label id="L_loginInfo" runat="server" Visible="false" />
<asp:Label id="MemberCountLabel" runat="server" Visible="false" />
<asp:Label id="L_lastuser" runat="server" Visible="false" />
<asp:Label id="L_today" runat="server" Visible="false" />
<asp:Label id="TopicCountLabel" runat="server" Visible="false" />
<asp:Label id="L_yesday" runat="server" Visible="false" />
<asp:Label id="PostCountLabel" runat="server" Visible="false" />
<asp:Label id="UserNameLabel" runat="server" Visible="false" />
</body>
</html>
