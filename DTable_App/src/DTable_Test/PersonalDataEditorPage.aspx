<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.PersonalDataEditorPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：用户名、密码和复选列表</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>用户名、密码和复选列表</h3>
<p>姓名设为 userid 格式，个人喜好为复选列表；密码用 += 追加 password 格式，保存时以 md5 加密。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
