<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.StyleSelectDemo" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<%@ Register TagPrefix="dmenu" Namespace="dmenu" Assembly="dmenu" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：表格风格</title>
</head>
<body>
<table width="100%" border="0" cellpadding="4" cellspacing="0">
<tr>
<td width="180" valign="top">
<dmenu:Dmenu id="Dmenu1" runat="server" />
</td>
<td valign="top">
<h3>表格风格</h3>
<p>List_StyNum 选择 DTable 内置的表格风格（0 到 21），选择的风格会记在 Cookie 中。</p>
<p><a href="?style=0">0</a> | <a href="?style=1">1</a> | <a href="?style=2">2</a> | <a href="?style=3">3</a> | <a href="?style=4">4</a> | <a href="?style=5">5</a> | <a href="?style=6">6</a> | <a href="?style=7">7</a> | <a href="?style=8">8</a> | <a href="?style=9">9</a> | <a href="?style=10">10</a> | <a href="?style=11">11</a> | <a href="?style=12">12</a> | <a href="?style=13">13</a> | <a href="?style=14">14</a> | <a href="?style=15">15</a> | <a href="?style=16">16</a> | <a href="?style=17">17</a> | <a href="?style=18">18</a> | <a href="?style=19">19</a> | <a href="?style=20">20</a> | <a href="?style=21">21</a></p>
<dtable:dTable id="DTable1" runat="server" />
</td>
</tr>
</table>
</body>
</html>
