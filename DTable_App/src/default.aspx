<%@ Page language="c#" %>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=gb2312"><title>DTable</title></head>
<body>
<h3>DTable</h3>
<ul>
<li><a href="DTableBBS/default.aspx">论坛</a></li>
<li><a href="DTablePhoto/default.aspx">在线相册</a></li>
<li><a href="DTableGuestBook/GuestBookList.aspx">留言板</a></li>
<li><a href="register/">注册</a></li>
<li><a href="DTable_Test/jd.aspx">DTable示例</a></li>
<li><a href="admin/default.html">后台管理</a></li>
</ul>
</body>
</html>
