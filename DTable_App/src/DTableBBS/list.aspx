<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.BoardListPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → <asp:Label id="L_list" runat="server" /> <asp:Label id="L_jh" runat="server" /></td>
<td align="right">用户: <asp:Label id="L_user" runat="server" /> <asp:Label id="L_searchme" runat="server" Text="我的帖子" /> | <a href="listTop.aspx">最新帖子</a></td>
</tr>
<tr>
<td>版主: <asp:Label id="L_bz" runat="server" /></td>
<td align="right">公告: <asp:Label id="L_info" runat="server" /></td>
</tr>
<tr>
<td><asp:Image id="Img_addnew" runat="server" ImageUrl="img_bbs/addnew.gif" AlternateText="发表新帖" style="cursor:pointer" /></td>
<td align="right"><asp:Label id="L_link" runat="server" /></td>
</tr>
</table>
<dtable:dTable id="DTable1" runat="server" />
<form method="get" action="list.aspx">
搜索: <input type="text" name="DTable_BBS_kw" size="20">
<select name="DTable_BBS_Se">
<option value="主题">主题</option>
<option value="作者">作者</option>
<option value="内容">内容</option>
<option value="模糊">模糊</option>
</select>
<asp:Label id="L_hideinput" runat="server" />
<input type="submit" name="Submit" value="GO">
</form>
</body>
</html>
