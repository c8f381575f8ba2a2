<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTablePhoto.show" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>照片</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr><td>主题: <strong><asp:Label id="L_zt" runat="server" /></strong> &nbsp; 相册: <asp:Label id="L_xc" runat="server" /></td><td align="right"><asp:Label id="L_mg" runat="server" /></td></tr>
<tr><td colspan="2">发布人: <asp:Label id="L_fbr" runat="server" /> &nbsp; 发布时间: <asp:Label id="L_fbsj" runat="server" /> &nbsp; 点击: <asp:Label id="L_dj" runat="server" /></td></tr>
<tr><td colspan="2">说明: <asp:Label id="L_sm" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="L_img" runat="server" /></td></tr>
<tr><td colspan="2"><strong>评论:</strong><br><asp:Label id="L_pl" runat="server" /></td></tr>
<tr><td colspan="2">
<form method="post">
<textarea name="pl" rows="4" cols="50"></textarea><br>
<asp:Label id="L_hideinput" runat="server" />
<input type="submit" name="Submitpl" value="发表评论">
</form>
</td></tr>
</table>
</body>
</html>
