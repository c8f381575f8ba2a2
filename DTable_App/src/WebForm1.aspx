<%@ Page language="c#" AutoEventWireup="false" Inherits="DTable_App.WebForm1" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>WebForm1</title>
</head>
<body>
</body>
</html>
