<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.WebForm1" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：一个页面中的两个 DTable</title>
</head>
<body>
<h3>一个页面中的两个 DTable</h3>
<p>同一个页面可以放多个 DTable，各自显示自己的表；两个控件的属性都写在页面标记中。</p>
<h4>属性</h4>
<dtable:dTable id="DTable1" runat="server" ConnStr="data source=localhost;integrated security=sspi;initial catalog=dtable" TableName="属性" List_SQL="select sx_id,v4属性,v5属性 from 属性 order by sx_id" Page_Size="5" List_StyNum="2" />
<h4>雇员</h4>
<dtable:dTable id="DTable2" runat="server" ConnStr="data source=localhost;integrated security=sspi;initial catalog=dtable" TableName="雇员" List_SQL="select 雇员ID,姓氏,名字,职务,城市 from 雇员 order by 雇员ID" Page_Size="5" List_StyNum="5" />
</body>
</html>
