<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.ExportDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：导出到 Excel 或 Word</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>导出到 Excel 或 Word</h3>
<p>List_Out 把列表导出为 Excel 或 Word 文件；雇用日期用 {0:yyyy/MM/dd} 格式显示，列标题可以点击排序。</p>
<p><a href="?type=excel">导出到 Excel</a> | <a href="?type=word">导出到 Word</a></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
