<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeEditWindowPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：在新窗口中添加和编辑</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" Data_DataconnectString="data source=localhost;integrated security=sspi;initial catalog=dtable" Sty_UrlTarget="_self" List_restriction="menu_lb='dtable4.0示例'" />
</td>
<td valign="top">
<h3>在新窗口中添加和编辑</h3>
<p>Edit_OpenNewWindow="500px|225px|no" 让添加和编辑表单在一个 500×225 的新窗口中打开；Edit_Sty_Table 让表单分两列显示。</p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
