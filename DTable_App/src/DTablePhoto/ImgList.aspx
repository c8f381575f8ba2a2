<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTablePhoto.Imglist" %>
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
<td><a href="default.aspx">在线相册</a> → <asp:Label id="L_user" runat="server" /> → <asp:Label id="L_xc" runat="server" /></td>
<td align="right"><asp:Label id="L_yhm" runat="server" /> <asp:Label id="L_addnew" runat="server" Text="上传图片" /> <asp:Label id="L_mg" runat="server" /></td>
</tr>
<tr><td colspan="2">照片: <asp:Label id="L_zs" runat="server" /> &nbsp; 公开: <asp:Label id="L_gks" runat="server" /> &nbsp; 未公开: <asp:Label id="L_wgks" runat="server" /> &nbsp; 今日上传: <asp:Label id="L_today" runat="server" /></td></tr>
<tr><td colspan="2">相册说明: <asp:Label id="L_sm" runat="server" /> &nbsp; 允许用户: <asp:Label id="L_yxyh" runat="server" /></td></tr>
<tr><td colspan="2">热门照片:<br><asp:Label id="L_top5" runat="server" /></td></tr>
<tr><td colspan="2">
<form method="get" action="ImgList.aspx">
搜索: <input type="text" name="DTable_BBS_kw" size="20">
<select name="DTable_BBS_Se">
<option value="主题">主题</option>
<option value="说明">说明</option>
<option value="模糊">模糊</option>
</select>
<asp:Label id="L_hideinput" runat="server" />
<input type="submit" name="Submit" value="GO">
</form>
</td></tr>
</table>
<table width="100%" border="0" cellpadding="3" cellspacing="0">
<tr>
<td width="180" valign="top"><dtable:dTable id="DTable1" runat="server" /></td>
<td valign="top"><iframe name="showimg" id="showimg" src="about:blank" width="100%" height="400" frameborder="0"></iframe></td>
</tr>
</table>
<asp:Label id="L_bbsname" runat="server" Visible="false" />
</body>
</html>
