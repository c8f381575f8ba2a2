<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.CheckboxColumnDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：行首复选框</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>行首复选框</h3>
<p>List_NumCol="checkbox||||||||" 在每一行前加一个复选框，可以选择多条记录。</p>
<button onclick="Dcheckclick();">测试复选框钮选定的值</button>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
