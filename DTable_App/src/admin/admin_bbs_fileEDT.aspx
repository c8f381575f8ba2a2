<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.admin.admin_bbs_fileEDT" %>
<%@ Register TagPrefix="filemanager" Namespace="filemanager" Assembly="filemanager" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>论坛文件管理</title>
</head>
<body>
<h3>论坛文件管理</h3>
<filemanager:Filemanager id="Filemanager1" runat="server" />
</body>
</html>
