<%@ Page language="c#" %>
<%@ Register TagPrefix="dtable" Namespace="dtable" Assembly="dtable" %>
<script runat="server">
//EmployeeListStylePage的子表链接click.aspx?mid=订单id，在详细显示中打开这个订单
void Page_Load(object sender, EventArgs e)
{
	if (Request.QueryString["mviewid"] == null) Response.Redirect("click.aspx?mviewid=" + Server.UrlEncode(Request.QueryString["mid"]));
}
</script>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">
<title>DTable示例：订单</title>
</head>
<body>
<dtable:dTable id="DTable1" runat="server" ConnStr="<%$ AppSettings:DataconnectString %>" TableName="订单" List_Enable="false" />
</body>
</html>
