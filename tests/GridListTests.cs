/*
 * Drives the grid control's demo pages over HTTP and checks the HTML they return. It covers
 * paging, the detail view, styles, leading column types, row numbering, templates and column
 * formats, two pages that set the control with older property names, and the demo sign-in. Most
 * checks match exact markup fragments, so a change in spacing or quoting in the control's output
 * will fail them.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// The grid control's list and detail views, through the demo pages and the pages of 005.
public class GridListTests
{
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test starts with its own Site and
	/// carries nothing over from other tests.
	/// </summary>
	readonly Site site = new Site();

	[Fact]
	public void ListsPageThroughTheRows()
	{
		// The first page must show a total of 12 records. Page 2 holds two mviewid links, which
		// fits ten rows a page if each row has one link: 12 − 10 = 2.
		string page1 = site.Get("/DTable_Test/jd.aspx");
		Assert.Contains("三川实业有限公司", page1);
		Assert.Contains("共12条记录", page1);
		string page2 = site.Get("/DTable_Test/jd.aspx?DTable1_page=2");
		Assert.DoesNotContain("三川实业有限公司", page2);
		Assert.Equal(2, Regex.Matches(page2, "mviewid=").Count);
		string first = site.Get("/DTable_Test/EmployeeNameListPage.aspx");
		// The number of pages is read from the 第1/N页 label on the first page and reused as the
		// page number, so this request lands on the last page.
		string last = site.Get("/DTable_Test/EmployeeNameListPage.aspx?DTable1_page=" + Site.Find(first, "第1/(\\d+)页"));
		Assert.Contains(">张</a></td><td >颖</td>", last);      // the oldest record is last
		Assert.DoesNotContain(">张</a></td><td >颖</td>", first);
	}

	[Fact]
	public void RowLinkOpensTheDetailView()
	{
		string list = site.Get("/DTable_Test/jd.aspx");
		// The link is taken from the anchor around the company name, so the detail request opens
		// that exact row rather than a guessed id.
		string link = Site.Find(list, "<a href=\"(\\?mviewid=[^\"]+)\">三川实业有限公司");
		string detail = site.Get("/DTable_Test/jd.aspx" + link);
		Assert.Contains("大崇明路 50 号", detail);   // a column the list leaves out
		Assert.Contains("返回列表", detail);
	}

	[Fact]
	public void BuiltInStylesAndPagingLabels()
	{
		// Styles 1 and 11 are compared only by their opening table tag, so the check passes as
		// long as the two styles render different table attributes.
		string thin = site.Get("/DTable_Test/StyleSelectDemo.aspx?style=1");
		string table = site.Get("/DTable_Test/StyleSelectDemo.aspx?style=11");
		Assert.NotEqual(Site.Find(thin, "(<table border=[^>]*>)<thead>"), Site.Find(table, "(<table border=[^>]*>)<thead>"));
		string text = site.Get("/DTable_Test/PagingStyleDemo.aspx?algin=text");
		Assert.Contains("[首页]", text);
		Assert.Contains("[末页]", text);
		// The href is HTML-escaped in the page, so &amp; is turned back into & before the link is
		// reused as a query string.
		string next = Site.Find(text, "<a href=\"([^\"]*DTable1_page=2)\">2</a>").Replace("&amp;", "&");
		string page2 = site.Get("/DTable_Test/PagingStyleDemo.aspx" + next);
		Assert.Contains("第2/", page2);
		// Different first mviewid ids on pages 1 and 2 show that the second request moved to
		// another set of rows.
		Assert.NotEqual(Site.Find(text, "mviewid=(\\d+)"), Site.Find(page2, "mviewid=(\\d+)"));
	}

	[Fact]
	public void LeadingColumnTypes()
	{
		// The type value switches the leading column. Radio and checkbox render inputs together
		// with their client script, number prints a running number, and html prints its markup
		// unescaped.
		string radio = site.Get("/DTable_Test/ColumnTypeDemo.aspx?type=radio");
		Assert.Contains("<input type=radio name=\"DTable1_radio\" value=\"", radio);
		Assert.Contains("function testradio()", radio);
		string check = site.Get("/DTable_Test/ColumnTypeDemo.aspx?type=checkbox");
		Assert.Matches("<input type=checkbox name=\"DTable1_check\" value=\"\\d+\">", check);
		Assert.Contains("function Dcheckclick()", check);
		Assert.Contains("<td>1</td>", site.Get("/DTable_Test/ColumnTypeDemo.aspx?type=number"));
		Assert.Contains("<td><font color=red>2</font></td>", site.Get("/DTable_Test/ColumnTypeDemo.aspx?type=html"));
		string cond = site.Get("/DTable_Test/ColumnTypeDemo.aspx?type=condition");
		// The last page of the condition demo is appended to its first page, so the row checks
		// below cover both ends of the result.
		cond += site.Get("/DTable_Test/ColumnTypeDemo.aspx?type=condition&DTable1_page=" + Site.Find(cond, "第1/(\\d+)页"));
		// Each match runs from a tr carrying onmouseover to its own closing tag. The tempered
		// pattern cannot cross a closing tr, so one match never spans two rows.
		var rows = Regex.Matches(cond, "<tr [^>]*onmouseover(?:(?!</tr>).)*</tr>");
		// The conditional column must say 来自首都 on exactly those rows whose city cell is 北京. The
		// next two checks make sure both branches appear at least once.
		Assert.All(rows, r => Assert.Equal(r.Value.Contains("<td >北京</td>"), r.Value.Contains("<td>来自首都</td>")));
		Assert.Contains(rows, r => r.Value.Contains("<td>其它城市</td>"));
		Assert.Contains(rows, r => r.Value.Contains("<td>来自首都</td>"));
	}

	[Fact]
	public void RowsAreNumberedUnlessSwitchedOff()
	{
		string title = site.Get("/DTable_Test/TemplateTitleDemo.aspx");
		// Only the first data row is taken. Five cells there means the number column sits in front
		// of the four field columns.
		string row = Site.Find(title, "(<tr [^>]*onmouseover(?:(?!</tr>).)*</tr>)");
		Assert.Equal(5, Regex.Matches(row, "<td").Count);        // under No.,姓氏,名字,职务,尊称
		Assert.Contains("><td>1</td><td >", row);
		// Numbering stays on for jd.aspx, so some row starts with a cell holding 2.
		Assert.Matches("<tr [^>]*><td>2</td>", site.Get("/DTable_Test/jd.aspx"));
	}

	[Fact]
	public void RowTemplates()
	{
		string rows = site.Get("/DTable_Test/TemplateRowsDemo.aspx");
		// The row template alternates: the first row gets a white background, and the second gets
		// a grey one with scope='col' on its cell.
		Assert.Contains("<tr align='center' bgcolor=#ffffff><td bordercolor='#FF0000' >1</td>", rows);
		Assert.Contains("<tr align='center' bgcolor=#999999><td bordercolor='#FF0000' scope='col'>2</td>", rows);
		string headerFooter = site.Get("/DTable_Test/TemplateHeaderFooterDemo.aspx");
		Assert.Contains("使用模板设置页眉和页脚", headerFooter);
		Assert.Contains("<th bordercolor='#000099' bgcolor='#CCCCCC' scope='col'>姓氏</th>", headerFooter);
		Assert.Matches("<hr height=1><div align=right>[^<]+</div>", headerFooter);
		string columns = site.Get("/DTable_Test/TemplateColumnsDemo.aspx");
		// The columns template lays records side by side. One nested table in a top-aligned cell
		// must close and be followed directly by another.
		Assert.Matches("<tr><td valign=top><table[^>]*>(?:(?!</tr></table></td>).)*</tr></table></td><td valign=top><table", columns);
	}

	[Fact]
	public void ColumnFormats()
	{
		// list008 renders the pinned flag in red, followed by a title link whose text sits in a
		// span with a title attribute.
		Assert.Matches("<td><font color=red>置顶</font></td><td ><a href=\"\\?mviewid=\\d+\"><span title=", site.Get("/DTable_Test/list008.aspx"));
		string board = site.Get("/DTable_Test/MessageBoardDemo.aspx");
		// Long message text is cut to exactly 100 characters plus three dots, with the full text
		// kept in the title attribute. The content and pinned fields must not appear as plain
		// cells.
		Assert.Matches("<span title=\"[^\"]+\">[^<]{100}\\.\\.\\.</span>", board);
		Assert.DoesNotContain("<td>内容</td>", board);
		Assert.DoesNotContain("<td>置顶</td>", board);
		string orders = site.Get("/DTable_Test/OrderQueryPage.aspx");
		// Order dates come out as two-digit year, month and day, so 1996-07-04 shows as 96/07/04.
		Assert.Contains("<td >96/07/04</td>", orders);
		Assert.Matches("<td >￥\\d+\\.\\d\\d</td><td ><font color=red>[^<]+</font></td><td ><a href=#>\\[", orders);
		Assert.Contains("<font color=red>@列前增加的标签</font>", site.Get("/DTable_Test/InsertStringDemo.aspx"));
		Assert.Contains("javascript:MM_popupMsg('", site.Get("/DTable_Test/ClickFieldDemo.aspx"));
		string sales = site.Get("/DTable_Test/SalesReportDemo.aspx");
		// The report ends with a total row: the label cell, any number of empty cells, then a
		// currency sum with thousands separators and two decimals.
		Assert.Matches("合计</td>(<td></td>)*<td>￥[\\d,]+\\.\\d\\d</td>", sales);
		string product = site.Get("/DTable_Test/ProductSalesListPage.aspx");
		Assert.Matches("<td >￥\\d{4,}\\.\\d+</td>", product);
		// The opening STRIKE tag is upper case and the closing tag lower case, matching the markup
		// the page emits.
		Assert.Matches("<STRIKE>\\d{1,3}\\.\\d+</strike>", product);
	}

	[Fact]
	public void OlderPropertyNames()
	{
		// The /mydtable pages set the control through older property names. The same total row and
		// currency cells must come out as on the newer demo.
		string sales = site.Get("/mydtable/SalesPage.aspx");
		Assert.Matches("合计</td>(<td></td>)*<td>￥[\\d,]+\\.\\d\\d</td>", sales);
		Assert.Matches("<td >￥[\\d,]+\\.\\d\\d</td>", sales);
		string attributes = site.Get("/mydtable/AttributePage.aspx");
		Assert.Contains(">DataConnectString</a>", attributes);
		Assert.Contains("共12条记录", attributes);
	}

	[Fact]
	public void DemoSiteSignInOpensMemberList()
	{
		// A wrong password keeps the login page and shows the error text.
		Assert.Contains("用户名或密码错误", site.Post("/DTable_Test/login.aspx", ("username", "garravex"), ("password", "wrong")));
		site.Get("/DTable_Test/userinfor.aspx");
		// Opening the member page without signing in ends on login.aspx. The final request's path
		// shows that the redirect was followed.
		Assert.EndsWith("/DTable_Test/login.aspx", site.Last.RequestMessage.RequestUri.AbsolutePath);
		string members = site.Post("/DTable_Test/login.aspx", ("username", "garravex"), ("password", "garravex"));
		Assert.Contains("会员管理", members);
		Assert.Contains("demouser1", members);
		// A new Site gives a separate session, so this ordinary member's sign-in does not reuse
		// the managing account's session above. The member must see only their own record.
		string own = new Site().Post("/DTable_Test/login.aspx", ("username", "demouser1"), ("password", "demouser1pw"));
		Assert.Contains(">用户名</td><td>demouser1</td>", own);
		Assert.Contains(">来自</td><td>上海</td>", own);
		Assert.DoesNotContain("demouser2", own);
	}
}
