/*
 * Checks the grid control's demo pages over HTTP: adding, viewing, editing and deleting rows,
 * checks that turn a post away, file and binary uploads, choice lists, trees, rich text, default
 * dates, popup forms, static page output and per-row edit rights. Uploads use PNG files built in
 * memory by Encode, and the tests read stored pictures back and compare their width, taken from
 * the header by PngWidth. New rows carry Site.Stamp so each test can find its own rows in the
 * lists.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// The grid control's add, edit and delete forms.
public class GridEditTests
{
	readonly Site site = new Site();

	// An uncompressed (stored deflate) PNG of a grey picture.
	public static byte[] Encode(int width, int height)
	{
		var raw = new List<byte>();
		// Each scanline is a filter byte 0 (no filter) followed by width×3 colour bytes of 0x80,
		// so a 3×3 picture gives 3 × (1 + 9) = 30 raw bytes.
		for (int y = 0; y < height; y++) { raw.Add(0); for (int x = 0; x < width * 3; x++) raw.Add(0x80); }
		var z = new List<byte> { 0x78, 0x01 };
		// A stored block holds at most 65535 bytes, so 300×200 gives 200 × 901 = 180200 bytes in
		// three blocks: 65535, 65535 and 49130.
		for (int i = 0; i < raw.Count; i += 65535)
		{
			int n = Math.Min(65535, raw.Count - i);
			// Block header: 1 on the last block and 0 before it, then LEN and its complement NLEN,
			// each low byte first; for 30 bytes that is 1, 30, 0, 225, 255.
			z.Add((byte)(i + n >= raw.Count ? 1 : 0)); z.Add((byte)n); z.Add((byte)(n >> 8)); z.Add((byte)~n); z.Add((byte)(~n >> 8));
			z.AddRange(raw.GetRange(i, n));
		}
		// Adler-32 over the raw bytes; reducing both sums at each step keeps them below 65521, and
		// the result is written high word first.
		uint a = 1, b = 0; foreach (byte c in raw) { a = (a + c) % 65521; b = (b + a) % 65521; }
		z.AddRange(Be((b << 16) | a));
		var png = new List<byte> { 137, 80, 78, 71, 13, 10, 26, 10 };
		// IHDR holds width and height, bit depth 8, colour type 2 (RGB), then default compression,
		// filter and no interlace, matching three bytes per pixel above.
		Chunk(png, "IHDR", Be((uint)width).Concat(Be((uint)height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
		Chunk(png, "IDAT", z.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	/// <summary>
	/// Writes v as four bytes, most significant first, the byte order PNG and the zlib trailer use.
	/// </summary>
	static byte[] Be(uint v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

	/// <summary>
	/// Appends a chunk as length, type and data, then the CRC-32 of type and data, computed bit by
	/// bit with the reflected polynomial and final inversion.
	/// </summary>
	static void Chunk(List<byte> png, string type, byte[] data)
	{
		png.AddRange(Be((uint)data.Length));
		byte[] td = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
		png.AddRange(td);
		uint crc = 0xFFFFFFFF;
		foreach (byte t in td) { crc ^= t; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
		png.AddRange(Be(~crc));
	}

	/// <summary>
	/// The width is the first IHDR field: 8 signature bytes, 4 length bytes and 4 type bytes put it
	/// at offset 16, big-endian.
	/// </summary>
	public static int PngWidth(byte[] png) => (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];

	[Fact]
	public void AddEditAndDeleteAnEmployee()
	{
		string name = "员工" + Site.Stamp;
		site.PostFiles("/DTable_Test/ae001.aspx?addnew=true", new[] { ("field1", "测"), ("field2", name), ("field3", "实习生"), ("field7", "北京"), ("submitaddnew", "提交") });
		string list = site.Get("/DTable_Test/ae001.aspx");
		string id = Site.Find(list, "mviewid=(\\d+)\">测</a></td><td >" + name + "<");
		Assert.NotEqual("", id);
		Assert.Contains("实习生", site.Get("/DTable_Test/ae001.aspx?mviewid=" + id));
		string form = site.Get("/DTable_Test/ae001.aspx?meditid=" + id);
		Assert.Contains("value=\"" + name + "\"", form);
		site.PostFiles("/DTable_Test/ae001.aspx?meditid=" + id, new[] { ("field2", name), ("field3", "经理"), ("submitaddnew", "提交") });
		Assert.Contains("经理", site.Get("/DTable_Test/ae001.aspx?mviewid=" + id));
		Assert.Contains("?DTable1_del=" + id, site.Get("/DTable_Test/ae001.aspx"));
		site.Get("/DTable_Test/ae001.aspx?DTable1_del=" + id);
		Assert.DoesNotContain(name, site.Get("/DTable_Test/ae001.aspx"));
	}

	[Fact]
	public void FailedChecksKeepTheFormAndWriteNothing()
	{
		// The record count before the failed posts; it must be unchanged at the end.
		string count = Site.Find(site.Get("/DTable_Test/ae005.aspx"), "共(\\d+)条记录");
		Assert.Contains("的长度应在2到12个字符之间", site.PostFiles("/DTable_Test/ae005.aspx?addnew=true", new[] { ("field1", ""), ("submitaddnew", "提交") }));
		string taken = site.PostFiles("/DTable_Test/ae005.aspx?addnew=true", new[] { ("field1", "zhangsan"), ("field2", "x"), ("submitaddnew", "提交") });
		Assert.Contains("[zhangsan]已经存在", taken);
		// A refused post renders the form again with the entered value.
		Assert.Contains("name=field1 id=field1 value=\"zhangsan\"", taken);
		string mail = site.PostFiles("/DTable_Test/SearchEditFieldsDemo.aspx?addnew=true", new[] { ("field1", "mail" + Site.Stamp), ("field2", "secret99"), ("field7", "not-an-address"), ("submitaddnew", "提交") });
		Assert.Contains("不是合法的电子邮件地址", mail);
		string password = site.PostFiles("/DTable_Test/SearchEditFieldsDemo.aspx?addnew=true", new[] { ("field1", "pw" + Site.Stamp), ("field2", "abc"), ("submitaddnew", "提交") });
		Assert.Contains("的长度应在6到15个字符之间", password);
		Assert.Equal(count, Site.Find(site.Get("/DTable_Test/ae005.aspx"), "共(\\d+)条记录"));
	}

	[Fact]
	public void UploadsIntoFileAndBinaryColumns()
	{
		string file = "dtabletest" + Site.Stamp + ".png";
		site.PostFiles("/DTable_Test/ae002.aspx?addnew=true", new[] { ("field1", "上传" + Site.Stamp), ("submitaddnew", "提交") }, ("field5", file, Encode(300, 200)));
		Assert.Contains("userfile/mini/" + file, site.Get("/DTable_Test/ae002.aspx"));
		Assert.Equal(300, PngWidth(site.GetBytes("/DTable_Test/userfile/" + file)));
		// The stored picture keeps its 300-pixel width, while the mini copy is made 100 pixels
		// wide.
		Assert.Equal(100, PngWidth(site.GetBytes("/DTable_Test/userfile/mini/" + file)));

		byte[] picture = Encode(7, 5);
		site.PostFiles("/DTable_Test/ImageFieldDemo.aspx?addnew=true", new[] { ("field1", "近照" + Site.Stamp), ("submitaddnew", "提交") }, ("field2", "face.png", picture));
		string list = site.Get("/DTable_Test/ImageFieldDemo.aspx");
		string row = Site.Find(list, "(<tr(?:(?!</tr>).)*近照" + Site.Stamp + "(?:(?!</tr>).)*</tr>)");
		// The binary column is served by the same page through a DTable1_img query; &amp; is
		// turned back into & since the link comes from HTML.
		string src = Site.Find(row, "<img src=\"(\\?DTable1_img=[^\"]+)\"").Replace("&amp;", "&");
		Assert.Equal(picture, site.GetBytes("/DTable_Test/ImageFieldDemo.aspx" + src));
	}

	[Fact]
	public void ChoicesAreSaved()
	{
		// fixed list
		Assert.Contains("<option value=\"女士\">女士</option>", site.Get("/DTable_Test/ae003.aspx?addnew=true"));
		site.PostFiles("/DTable_Test/ae003.aspx?addnew=true", new[] { ("field1", "选"), ("field2", "列表" + Site.Stamp), ("field4", "女士"), ("submitaddnew", "提交") });
		Assert.Matches("列表" + Site.Stamp + "</td><td >[^<]*</td><td >女士</td>", site.Get("/DTable_Test/ae003.aspx"));
		// list from the database, narrowed by its search
		string narrowed = site.PostFiles("/DTable_Test/ae004.aspx?addnew=true", new[] { ("field5_kw", "张"), ("dt_filter", "筛选") });
		Assert.Contains(">张</option>", narrowed);
		Assert.DoesNotContain(">王</option>", narrowed);
		// The option value is a numeric key; after saving, the list shows that key three cells
		// after the new row's name.
		string boss = Site.Find(narrowed, "<option value=\"(\\d+)\"[^>]*>张</option>");
		site.PostFiles("/DTable_Test/ae004.aspx?addnew=true", new[] { ("field1", "上"), ("field2", "级" + Site.Stamp), ("field5", boss), ("submitaddnew", "提交") });
		Assert.Matches("级" + Site.Stamp + "</td>(<td >[^<]*</td>){2}<td >" + boss + "</td>", site.Get("/DTable_Test/ae004.aspx"));
	}


	[Fact]
	public void LinkedListsTreeRichTextAndAutomaticDate()
	{
		int teams = int.Parse(Site.Find(site.Get("/DTable_Test/TeamRosterPage.aspx"), "共(\\d+)条记录"));
		site.PostFiles("/DTable_Test/TeamRosterPage.aspx?addnew=true", new[] { ("field1", "西城雄鹰队"), Site.Submit });
		// A page number past the end is expected to show the last page, where the new team is the
		// last row.
		string last = site.Get("/DTable_Test/TeamRosterPage.aspx?DTable1_page=99");
		Assert.Equal(teams + 1, int.Parse(Site.Find(last, "共(\\d+)条记录")));
		Assert.EndsWith(">西城雄鹰队", Regex.Matches(last, "mviewid=\\d+\">([^<]+)").Last().Value);

		Assert.Contains(">├──华北销售区</option>", site.Get("/DTable_Test/bmcs.aspx?addnew=true"));
		site.PostFiles("/DTable_Test/bmcs.aspx?addnew=true", new[] { ("field1", "部门" + Site.Stamp), ("field2", "4"), Site.Submit });
		Assert.Contains(">部门" + Site.Stamp + "</a></td><td >4</td>", site.Get("/DTable_Test/bmcs.aspx"));

		string picture = "dtabletest" + Site.Stamp + "r.png";
		// field4_img is uploaded beside the rich text, and the detail view shows it as an img tag
		// from htmlimg after the text.
		site.PostFiles("/DTable_Test/ae006.aspx?addnew=true", new[] { ("field1", "rt" + Site.Stamp), ("field4", "<b>粗体" + Site.Stamp + "</b>"), Site.Submit }, ("field4_img", picture, Encode(4, 4)));
		string id = Site.Find(site.Get("/DTable_Test/ae006.aspx"), "mviewid=(\\d+)\">rt" + Site.Stamp + "<");
		string detail = site.Get("/DTable_Test/ae006.aspx?mviewid=" + id);
		Assert.Contains("<b>粗体" + Site.Stamp + "</b><img src=\"htmlimg/" + picture + "\">", detail);
		Assert.Equal(4, PngWidth(site.GetBytes("/DTable_Test/htmlimg/" + picture)));

		string date = Site.Find(site.Get("/DTable_Test/ShipmentListPage.aspx?addnew=true"), "name=field2 id=field2 value=\"([^\"]+)\"");
		// The add form prefills field2 with a value starting with today's date in yyyy/M/d form.
		Assert.StartsWith(DateTime.Now.ToString("yyyy/M/d"), date);
		site.PostFiles("/DTable_Test/ShipmentListPage.aspx?addnew=true", new[] { ("field1", "货主" + Site.Stamp), ("field2", date), ("field3", "10250"), Site.Submit });
		Assert.Matches(">货主" + Site.Stamp + "</a></td><td >" + DateTime.Now.ToString("yyyy/M/d") + " ", site.Get("/DTable_Test/ShipmentListPage.aspx"));
	}

	[Fact]
	public void DepartmentTreeIsWholeForEachVisitor()
	{
		site.PostFiles("/DTable_Test/bmcs.aspx?addnew=true", new[] { ("field1", "<b>树" + Site.Stamp + "</b>"), ("field2", "4"), Site.Submit });
		// Forty fresh visitors request the tree page at once; every answer must hold the same
		// number of options.
		var pages = Enumerable.Range(0, 40).Select(i => Task.Run(() => new Site().Get("/DTable_Test/test.aspx"))).ToArray();
		Task.WaitAll(pages);
		Assert.Single(pages.Select(p => Regex.Matches(p.Result, "<option").Count).Distinct());
		Assert.Contains("─&lt;b&gt;树" + Site.Stamp + "&lt;/b&gt;</option>", pages[0].Result);
	}

	[Fact]
	public void TemplateFormAndPopupForm()
	{
		string form = site.Get("/DTable_Test/EmployeeProfileEditPage.aspx?addnew=true");
		Assert.Contains("<b>个人资料</b>", form);
		Assert.Contains("<input type=checkbox name=field14", form);
		site.PostFiles("/DTable_Test/EmployeeProfileEditPage.aspx?addnew=true", new[] { ("field1", "tp" + Site.Stamp), ("field2", "secret99"), ("field7", "tp@example.cn"), ("field14", "C#"), Site.Submit });
		Assert.Contains(">tp" + Site.Stamp + "</a>", site.Get("/DTable_Test/EmployeeProfileEditPage.aspx"));
		site.PostFiles("/DTable_Test/PersonalDataExtendedPage.aspx?addnew=true", new[] { ("field1", "pd" + Site.Stamp), ("field2", "plain" + Site.Stamp), Site.Submit });
		string people = site.Get("/DTable_Test/PersonalDataExtendedPage.aspx");
		Assert.Contains(">pd" + Site.Stamp + "<", people);
		Assert.DoesNotContain("plain" + Site.Stamp, people);                      // the password is kept as its hash

		string list = site.Get("/DTable_Test/EmployeeEditWindowPage.aspx");
		// The list opens edit links in a popup window of fixed size, and saving there answers with
		// a script that closes it.
		Assert.Contains("window.open(this.href,'dtableedit','width=500,height=225,scrollbars=no", list);
		string id = Site.Find(list, "\\?meditid=(\\d+)\"");
		Assert.Contains("window.close()", site.PostFiles("/DTable_Test/EmployeeEditWindowPage.aspx?meditid=" + id, new[] { ("field3", "窗口" + Site.Stamp), Site.Submit }));
		Assert.Contains("<td >窗口" + Site.Stamp + "</td>", site.Get("/DTable_Test/EmployeeEditWindowPage.aspx"));
	}

	[Fact]
	public void SavingWritesTheStaticPage()
	{
		string form = site.Get("/DTable_Test/ae019.aspx?addnew=true");
		// The add form suggests the static file name in field6, and saving writes outhtml/<name>
		// with the title as its heading.
		string file = Site.Find(form, "name=field6 id=field6 value=\"([^\"]+)\"");
		site.PostFiles("/DTable_Test/ae019.aspx?addnew=true", new[] { ("field1", "科技新闻"), ("field2", "新闻" + Site.Stamp), ("field3", "记者"), ("field4", "<p>正文</p>"), ("field6", file), ("field7", DateTime.Now.ToString("yyyy-MM-dd")), ("field8", "新闻"), Site.Submit });
		Assert.Contains("<h2>新闻" + Site.Stamp + "</h2>", site.Get("/DTable_Test/outhtml/" + file));
		Assert.Contains("href=\"outhtml/" + file + "\"", site.Get("/DTable_Test/ae019.aspx"));
	}

	[Fact]
	public void RowEditAuthorisation()
	{
		string list = site.Get("/DTable_Test/RowEditAuthDemo.aspx");
		// Reads page 1 to find the page total, then appends every further page so all rows are
		// checked.
		for (int page = 2; page <= int.Parse(Site.Find(list, "第1/(\\d+)页")); page++) list += site.Get("/DTable_Test/RowEditAuthDemo.aspx?DTable1_page=" + page);
		var rows = Regex.Matches(list, "<tr [^>]*onmouseover(?:(?!</tr>).)*</tr>");
		Assert.NotEmpty(rows);
		// A row shows an edit link exactly when its link text is 张.
		Assert.All(rows, r => Assert.Equal(r.Value.Contains("\">张</a>"), r.Value.Contains("meditid=")));
		Assert.Contains(rows, r => r.Value.Contains("meditid="));
	}
}
