/*
 * Checks the second guest book, both as a visitor and through its back office: listing and
 * searching, adding a message with an emoticon, signing in, and managing messages, emoticons and
 * accounts. Each message renders in its own table of width 650, which the tests count and match.
 * Names built from Site.Stamp keep this run's rows apart from earlier ones, and each block ends by
 * reading back what it wrote.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// The second guest book, its own application at /dtableguest/.
public class GuestBookTwoTests
{
	readonly Site site = new Site();

	[Fact]
	public void ListPagesAndSearches()
	{
		string list = site.Get("/dtableguest/html/show.aspx");
		Assert.Contains("<img src=\"./houtai/img/bq0", list);
		Assert.Contains("DTable1_page=2", list);
		// The first page shows six messages, one fixed-width table each.
		Assert.Equal(6, Regex.Matches(list, "<TABLE cellSpacing=1 cellPadding=3 width=650").Count);
		string title = Site.Find(list, "<TD width=48>标题：</TD><TD width=431>([^<]+)</TD>");
		// A title taken from the list is searched on field 0 and must match exactly one message.
		string byTitle = site.Get("/dtableguest/html/show.aspx?DTable1_sf=0&DTable1_sk=" + Uri.EscapeDataString(title));
		Assert.Single(Regex.Matches(byTitle, "<TD width=48>标题：</TD>"));
		// A two- to six-character piece of a message body is searched on field 1 and must come
		// back.
		string body = Site.Find(list, "height=53>([^<]{2,6})");
		Assert.Contains(body, site.Get("/dtableguest/html/show.aspx?DTable1_sf=1&DTable1_sk=" + Uri.EscapeDataString(body)));
		Assert.Contains("共0条记录", site.Get("/dtableguest/html/show.aspx?DTable1_sf=0&DTable1_sk=" + Uri.EscapeDataString("没有这样的留言")));
		Assert.DoesNotContain("submitaddnew", site.Get("/dtableguest/html/show.aspx?meditid=1"));    // only the back office edits
	}

	[Fact]
	public void AddMessageWithEmoticon()
	{
		string form = site.Get("/dtableguest/html/show_add.aspx?addnew=true");
		string face = Site.Find(form, "<option value=\"(\\d+)\">");
		// The emoticon value is the first option on the form. A successful post ends on show.aspx,
		// which the final request's path confirms.
		site.PostFiles("/dtableguest/html/show_add.aspx?addnew=true", new[] { ("field1", "留言" + Site.Stamp), ("field2", "访客"), ("field3", face), ("field4", "<p>你好</p>"), ("field5", "12345678"), ("field6", "a@b.cn"), Site.Submit });
		Assert.EndsWith("/dtableguest/html/show.aspx", site.Last.RequestMessage.RequestUri.AbsolutePath);
		string list = site.Get("/dtableguest/html/show.aspx");
		Assert.Contains("<TD width=431>留言" + Site.Stamp + "</TD>", list);
	}

	[Fact]
	public void BackOfficeSignIn()
	{
		// Empty fields get the fill-in prompt, while a wrong password gets the error text.
		Assert.Contains("请认真填写信息", site.Post("/dtableguest/html/houtai/login_1.aspx", ("textuser", ""), ("textpw", "")));
		Assert.Contains("用户名或密码错误", site.Post("/dtableguest/html/houtai/login_1.aspx", ("textuser", "gbadmin"), ("textpw", "wrong")));
		for (int i = 0; i < 101; i++)      // more sign-ins than the connection pool holds
			Assert.Contains("window.open('gl.htm','_top','')", site.Post("/dtableguest/html/houtai/login_1.aspx", ("textuser", "gbadmin"), ("textpw", "gbpass1")));
		// The frameset and its left frame together must link to the message management page.
		string frames = site.Get("/dtableguest/html/houtai/gl.htm");
		Assert.Contains("ly_gl.aspx", frames + site.Get("/dtableguest/html/houtai/gl_left.htm"));
	}

	[Fact]
	public void BackOfficeManagesMessagesEmoticonsAndAccounts()
	{
		site.PostFiles("/dtableguest/html/show_add.aspx?addnew=true", new[] { ("field1", "管理" + Site.Stamp), ("field2", "访客"), ("field3", "1"), ("field4", "内容"), Site.Submit });
		string page = "/dtableguest/html/houtai/ly_gl.aspx";
		// The table row holding the new title is cut out first, so the edit id comes from that row
		// and not from another message.
		string id = Site.Find(Site.Find(site.Get(page), "(<tr (?:(?!</tr>).)*>管理" + Site.Stamp + "<(?:(?!</tr>).)*</tr>)"), "meditid=(\\d+)");
		site.PostFiles(page + "?meditid=" + id, new[] { ("field1", "已改" + Site.Stamp), ("field3", "2"), Site.Submit });
		Assert.Contains(">已改" + Site.Stamp + "<", site.Get(page));
		// Deleting is a plain GET carrying DTable1_del and the row id. The search that follows
		// must no longer find the edited title.
		site.Get(page + "?DTable1_del=" + id);
		Assert.DoesNotContain("已改" + Site.Stamp, site.Get("/dtableguest/html/show.aspx?DTable1_sf=0&DTable1_sk=" + Site.Stamp));

		string file = "dtabletest" + Site.Stamp + ".png";
		// Sends a generated 20 by 20 PNG as field1. The stored file must then be listed, and its
		// width must read back as 20.
		site.PostFiles("/dtableguest/html/houtai/bq_gl.aspx?addnew=true", new[] { ("field2", "表情" + Site.Stamp), Site.Submit }, ("field1", file, GridEditTests.Encode(20, 20)));
		Assert.Contains("<img src=\"./img/" + file + "\"", site.Get("/dtableguest/html/houtai/bq_gl.aspx"));
		Assert.Equal(20, GridEditTests.PngWidth(site.GetBytes("/dtableguest/html/houtai/img/" + file)));
		// A new emoticon also appears in the drop-down of the visitor's add form.
		Assert.Contains(">表情" + Site.Stamp + "</option>", site.Get("/dtableguest/html/show_add.aspx?addnew=true"));

		// The account name and password take slices of the stamp, so each run creates a new
		// account, and a new Site signs in with it.
		string user = "gb" + Site.Stamp.Substring(0, 6);
		site.PostFiles("/dtableguest/html/houtai/password.aspx?addnew=true", new[] { ("field1", user), ("field2", "pw" + Site.Stamp.Substring(0, 4)), Site.Submit });
		Assert.Contains(">" + user + "</a>", site.Get("/dtableguest/html/houtai/password.aspx"));
		Assert.Contains("gl.htm", new Site().Post("/dtableguest/html/houtai/login_1.aspx", ("textuser", user), ("textpw", "pw" + Site.Stamp.Substring(0, 4))));
	}
}
