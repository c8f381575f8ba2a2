<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.DTable_Test.EmployeeProfileEditPage" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：自定义编辑模板</title>
</head>
<body>
<h3>自定义编辑模板</h3>
<p>Edit_Templ="|ae015.htm" 用 ae015.htm 作为添加和编辑表单的模板；表单中有用户名、密码、HTML 编辑器、布尔、电子邮件、下拉选择、上传文件、默认值、数据表选择和复选列表等各种字段。</p>
<dtable:dTable id="DTable1" runat="server" />
</body>
</html>
