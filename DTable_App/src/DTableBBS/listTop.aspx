<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTableBBS.listTop" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable论坛 - 最新帖子</title>
</head>
<body>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td><a href="default.aspx"><asp:Label id="L_bbsname" runat="server" /></a> → 最新帖子</td>
<td align="right"><asp:Label id="L_user" runat="server" /></td>
</tr>
</table>
<form method="get" action="listTop.aspx">
搜索: <input type="text" name="DTable_BBS_kw" size="20">
<select name="DTable_BBS_Se">
<option value="主题">主题</option>
<option value="作者">作者</option>
<option value="内容">内容</option>
<option value="模糊">模糊</option>
</select>
<input type="submit" name="Submit" value="GO">
</form>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
