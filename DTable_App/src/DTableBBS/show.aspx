<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.show" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛</title>
</head>
<body>
<span id="thistitle" runat="server" style="display:none"></span>
<script language="javascript">if (document.getElementById('thistitle').innerText) document.title = document.getElementById('thistitle').innerText;</script>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → <asp:Label id="L_list" runat="server" /> → <asp:Label id="L_thistitle" runat="server" /></td>
<td align="right">用户: <asp:Label id="L_user" runat="server" /></td>
</tr>
<tr>
<td>版主: <asp:Label id="L_bz" runat="server" /></td>
<td align="right">阅读: <asp:Label id="L_read" runat="server" /></td>
</tr>
<tr>
<td><asp:Image id="Img_addnew" runat="server" ImageUrl="img_bbs/addnew.gif" AlternateText="发表新帖" style="cursor:pointer" /> <a href="#re">回复</a></td>
<td align="right">
<form method="get" action="list.aspx">
<input type="text" name="DTable_BBS_kw" size="12">
<select name="DTable_BBS_Se">
<option value="主题">主题</option>
<option value="作者">作者</option>
<option value="内容">内容</option>
<option value="模糊">模糊</option>
</select>
<asp:Label id="L_hideinput" runat="server" />
<input type="submit" name="Submit" value="GO">
</form>
</td>
</tr>
</table>
<h3><asp:Label id="L_title" runat="server" /></h3>
<asp:Label id="Label2" runat="server" />
<a name="re"></a>
<dtable:dTable id="DTable1" runat="server" />
<asp:Label id="L_login" runat="server" />
<asp:Label id="L_script" runat="server" />
<iframe name="loginframe" src="about:blank" width="0" height="0"></iframe>
</body>
</html>
