<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.MessageBoardDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：截断的文字和隐藏列</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>截断的文字和隐藏列</h3>
<p>主题一列用 text 格式，最多显示 100 个字，鼠标移上去显示内容；内容和置顶两列隐藏 (hiddenfield)。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
