<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ae001" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：添加和编辑记录</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>添加和编辑记录</h3>
<p>打开 Edit_EnableAdd 和 Edit_EnableEdt 后，列表上方出现“添加”按钮，每行出现“编辑”按钮；ShowBtn_All 显示全部按钮。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
