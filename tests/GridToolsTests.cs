/*
 * Exercises the grid's tools through demo pages: text and date search, hidden and drop-down search
 * forms, header sorting, child rows, double-click links, Word and Excel export, and in-grid cell
 * editing. Simple search fields are sent as query parameters that join a column name with a type
 * suffix such as _dtablestring, _dtabletime or _dtableboolean. The advanced box uses the
 * DTable1_sf and DTable1_sk pair instead. The editing test writes the first grid row and then
 * reads it back.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// Search, sort, child rows, double click, export and editing in the grid.
public class GridToolsTests
{
	readonly Site site = new Site();

	/// <summary>
	/// Encodes the name and the value separately through Site.Enc and joins them with =, so Chinese
	/// column names can travel in the URL.
	/// </summary>
	static string Q(string name, string value) => Site.Enc("/", name) + "=" + Site.Enc("/", value);

	[Fact]
	public void SearchModesFindByTextAndDate()
	{
		// The greeting row is expected to be found by yesterday's date, so the demo data must keep
		// that row dated one day back.
		string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
		string auto = site.Get("/DTable_Test/SearchModeDemo.aspx?lb=1&" + Q("主题_dtablestring", "新年"));
		Assert.Contains("name=\"日期_dtabletime\"", auto);
		Assert.Contains(">新年快乐</a>", auto);
		Assert.Contains("共1条记录", auto);
		Assert.Contains(">新年快乐</a>", site.Get("/DTable_Test/SearchModeDemo.aspx?lb=1&" + Q("日期_dtabletime", yesterday)));
		// lb=2 switches to the advanced box. DTable1_sf picks the field by index, 0 for the
		// subject search and 2 for the date search here, and DTable1_sk holds the text.
		string advanced = site.Get("/DTable_Test/SearchModeDemo.aspx?lb=2&DTable1_sf=0&" + Q("DTable1_sk", "新年"));
		Assert.Contains("<select name=\"DTable1_sf\">", advanced);
		Assert.Contains("共1条记录", advanced);
		Assert.Contains(">新年快乐</a>", site.Get("/DTable_Test/SearchModeDemo.aspx?lb=2&DTable1_sf=2&DTable1_sk=" + yesterday));
		// A search with no hits must report zero records and render no row links.
		string none = site.Get("/DTable_Test/SearchModeDemo.aspx?lb=1&" + Q("主题_dtablestring", "没有这样的主题"));
		Assert.Contains("共0条记录", none);
		Assert.DoesNotContain("mviewid=", none);
	}

	[Fact]
	public void HiddenSearchAndDropDownAndBooleanSearch()
	{
		// searchmode=3 renders the search form inside a hidden div, along with a button and a
		// script that reveal it.
		string hidden = site.Get("/DTable_Test/EmployeeListStylePage.aspx?searchmode=3");
		Assert.Contains("<div id=\"dtablesearchlay\" style=\"display:none\">", hidden);
		Assert.Contains("onClick=showdtablesearchlay();", hidden);
		Assert.Contains("function showdtablesearchlay()", hidden);
		string form = site.Get("/DTable_Test/SearchEditFieldsDemo.aspx");
		// The drop-down starts with a blank prompt option. Choosing lisi must filter the list down
		// to that name.
		Assert.Contains("<option value=\"\">请选择姓名</option><option value=\"lisi\">lisi</option>", form);
		string lisi = site.Get("/DTable_Test/SearchEditFieldsDemo.aspx?" + Q("姓名_dtablestring", "lisi"));
		Assert.Contains(">lisi</a>", lisi);
		Assert.DoesNotContain(">zhangsan</a>", lisi);
		// The boolean search sends the displayed yes value, which must keep only the members
		// flagged true.
		string members = site.Get("/DTable_Test/SearchEditFieldsDemo.aspx?" + Q("是否党员_dtableboolean", "是"));
		Assert.Contains(">zhangsan</a>", members);
		Assert.Contains(">zhaoliu</a>", members);
		Assert.DoesNotContain(">lisi</a>", members);
	}

	[Fact]
	public void HeaderClickSortsBothWays()
	{
		string page = site.Get("/DTable_Test/EmployeeSortPage.aspx");
		// The sort link is read afresh from the header of each page and followed twice. The first
		// click must sort ascending, and the second must sort the same column descending.
		string up = site.Get("/DTable_Test/EmployeeSortPage.aspx" + Site.Find(page, "<a href=\"([^\"]+)\">出生日期</a>").Replace("&amp;", "&"));
		string down = site.Get("/DTable_Test/EmployeeSortPage.aspx" + Site.Find(up, "<a href=\"([^\"]+)\">出生日期</a>").Replace("&amp;", "&"));
		// Dates are parsed from cells that begin with a four-digit year followed by a space, so
		// the time part is left out. Comparing each list with a sorted copy checks its order.
		var dates = (string html) => Regex.Matches(html, "<td >(\\d{4}/\\d+/\\d+) ").Select(m => DateTime.Parse(m.Groups[1].Value)).ToList();
		Assert.Equal(dates(up).OrderBy(d => d), dates(up));
		Assert.Equal(dates(down).OrderByDescending(d => d), dates(down));
		// Requiring the two orders to differ stops a page whose dates never changed from passing
		// both checks.
		Assert.NotEqual(dates(up), dates(down));
	}

	[Fact]
	public void ChildRowsDoubleTitleAndDoubleClick()
	{
		string list = site.Get("/DTable_Test/EmployeeChildTableDemo.aspx");
		// Only the last page is checked, so the child row carrying the click demo link must fall
		// on that page.
		list = site.Get("/DTable_Test/EmployeeChildTableDemo.aspx?DTable1_page=" + Site.Find(list, "第1/(\\d+)页"));
		// Child rows are hidden tr elements with ids DTable1_c plus a number. Each match runs up
		// to the end of its nested table, and Singleline lets it span lines.
		var rows = Regex.Matches(list, "<tr id=\"DTable1_c\\d+\" style=\"display:none\">(?:(?!</table></td></tr>).)*", RegexOptions.Singleline);
		Assert.All(rows, r => Assert.Contains("<td>订购日期</td>", r.Value));
		Assert.Contains(rows, r => Regex.IsMatch(r.Value, "<a href=\"javascript:showchildclick\\('[^']+'\\)\" title=\"子表点击演示\">"));
		Assert.Contains("javascript:dtablechild('DTable1_c", list);
		string both = site.Get("/DTable_Test/EmployeeListStylePage.aspx?scbt=1");
		// scbt=1 adds a second header row in which group titles span several columns.
		Assert.Contains("colspan=3>个人信息</td>", both);
		Assert.Contains("colspan=2>双层表头2</td>", both);
		string dbl = site.Get("/DTable_Test/DoubleClickDemo.aspx?dbclick=show");
		// The double-click handler's URL is unescaped and fetched to confirm that it opens the
		// detail view.
		string url = Site.Find(dbl, "ondblclick=\"location.href='([^']+)'\"").Replace("&amp;", "&");
		Assert.Contains("返回列表", site.Get("/DTable_Test/DoubleClickDemo.aspx" + url));
	}

	[Fact]
	public void ExportDownloadsTheRows()
	{
		string list = site.Get("/DTable_Test/ExportDemo.aspx?type=word");
		// The export link answers with a Word media type and an attachment disposition. The body
		// is still an HTML table, so it is searched as text.
		string excel = site.Get("/DTable_Test/ExportDemo.aspx" + Site.Find(list, "<a href=\"([^\"]+)\">导出Word文件</a>").Replace("&amp;", "&"));
		Assert.Equal("application/msword", site.Last.Content.Headers.ContentType.MediaType);
		Assert.Contains("attachment", site.Last.Content.Headers.ContentDisposition.ToString());
		Assert.Contains("<td>姓氏</td>", excel);
		// DTable1_out=1 exports every row as an Excel attachment. Its file name arrives
		// percent-encoded, so it is unescaped before the comparison.
		string all = site.Get("/DTable_Test/PropertyListPage.aspx?DTable1_out=1");
		Assert.Equal("application/vnd.ms-excel", site.Last.Content.Headers.ContentType.MediaType);
		Assert.Equal("DTable属性对照表.xls", Uri.UnescapeDataString(site.Last.Content.Headers.ContentDisposition.FileName));
		Assert.Contains("<td>ConnStr</td><td>ConnStr</td><td>DataConnectString</td>", all);
	}

	[Fact]
	public void CellEditedInTheGridIsSaved()
	{
		string grid = site.Get("/DTable_Test/OrderShipperListPage.aspx");
		// The key of the first row comes from the hidden DTable1_gk0 field. Input names follow
		// DTable1_g{row}_{column}, so g0_5 and g0_6 are columns 5 and 6 of row 0.
		string key = Site.Find(grid, "name=\"DTable1_gk0\" value=\"(\\d+)\"");
		site.Post("/DTable_Test/OrderShipperListPage.aspx", ("DTable1_gk0", key), ("DTable1_g0_5", "123.45"), ("DTable1_g0_6", "1"), ("DTable1_gridsave", "保存修改"));
		string saved = site.Get("/DTable_Test/OrderShipperListPage.aspx");
		// The saved value comes back padded to four decimals, so 123.45 shows as 123.4500. The
		// checkbox sent as 1 comes back checked.
		Assert.Contains("name=\"DTable1_g0_5\" value=\"123.4500\"", saved);
		Assert.Contains("<input type=checkbox name=\"DTable1_g0_6\" value=1 checked>", saved);
		// 100000 falls outside the column's allowed range, so the save is refused with the range
		// message.
		Assert.Contains("的数值应在", site.Post("/DTable_Test/OrderShipperListPage.aspx", ("DTable1_gk0", key), ("DTable1_g0_5", "100000"), ("DTable1_gridsave", "保存修改")));
	}

	[Fact]
	public void OlderPageSearchesAndShowsChildRows()
	{
		// The column name is already percent-encoded here. Searching for TableName must give one
		// record whose hidden child row holds that property's description.
		string found = site.Get("/mydtable/AttributePage.aspx?" + "%E5%B1%9E%E6%80%A7_dtablestring=TableName");
		Assert.Contains("共1条记录", found);
		Assert.Matches("<tr id=\"DTable1_c0\" style=\"display:none\">.*添加、修改和删除时操作的数据表名", found);
	}

	[Fact]
	public void ChildRowOpensItsOrder()
	{
		string list = site.Get("/DTable_Test/EmployeeListStylePage.aspx?DTable1_page=2");
		string order = Site.Find(list, "<a href=\"click.aspx\\?mid=(\\d+)\" target=_blank>");
		// The id taken from the child row's link must appear in the order id cell on click.aspx.
		Assert.Matches("订单id</td><td>" + order + "</td>", site.Get("/DTable_Test/click.aspx?mid=" + order));
	}
}
