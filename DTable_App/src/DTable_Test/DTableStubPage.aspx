<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.DTableStubPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：全部属性写在页面标记中：留言主题</title>
</head>
<body>
<h3>全部属性写在页面标记中：留言主题</h3>
<p>代码中没有设置任何属性，连接字符串、表名和列表语句全部写在页面的 DTable 标记里。</p>
<dtable:dTable id="DTable1" runat="server" ConnStr="data source=localhost;integrated security=sspi;initial catalog=dtable" TableName="mydtable" List_SQL="select xx_id,主题,发布人,日期 from mydtable where 父id is null order by xx_id desc" List_StyNum="6" />
</body>
</html>
