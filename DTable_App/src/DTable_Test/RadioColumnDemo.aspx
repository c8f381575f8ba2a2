<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.RadioColumnDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：行首单选按钮</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
<br>
<dmenu:Dmenu id="Dmenu2" runat="server" Visible="false" />
</td>
<td valign="top">
<h3>行首单选按钮</h3>
<p>List_NumCol="radio||||||||" 在每一行前加一个单选按钮，可以选择一条记录。</p>
<button onclick="testradio();">测试单选按钮选定的值</button>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
