/*
 * Drives the forum and member pages of the running site over HTTP: registration, both sign-in
 * forms, board listing and search, posting and replying with uploads, reply counts after a delete,
 * moderator-only actions and member lists. Each test's Site keeps its sign-in across requests, and
 * a new Site stands for a visitor or a second member. Topics carry Site.Stamp in their titles, and
 * tests take their ids from rMviewid links before acting on them.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// Members, the forum, and its moderators.
public class ForumTests
{
	readonly Site site = new Site();

	// The forum pages' sign-in box posts into a hidden frame.
	public static string SignIn(Site site, string user, string password) =>
		site.Post("/register/userlogin.aspx?type=default", ("yhm", user), ("mm", password), ("yzm", ""), ("ls", "365"));

	// A reply through the thread's form, with the fields the form holds for its author, address, topic and board.
	static void Reply(Site site, string url, string topic, string title, string content, string user, params (string, string, byte[])[] files) =>
		site.PostFiles(url, new[] { ("field1", title), ("field2", content), ("field5", user), ("field6", "127.0.0.1"), ("field7", topic), ("field8", "1"), Site.Submit }, files);

	[Fact]
	public void RegisterSignInAndEditProfile()
	{
		string user = "member" + Site.Stamp;
		string done = site.PostFiles("/register/reg.aspx?addnew=true", new[] { ("field1", user), ("field2", "secret1"), ("field3", "1"), ("field4", user + "@example.cn"), Site.Submit });
		// Registration ends with a script that sends the parent page to the login page with the
		// new user id.
		Assert.Contains("parent.document.location.replace('login.aspx?userid=" + user + "')", done);
		Assert.Contains("已经存在", site.PostFiles("/register/reg.aspx?addnew=true", new[] { ("field1", user), ("field2", "secret1"), Site.Submit }));

		string page = site.Get("/register/login.aspx?userid=" + user);
		Assert.Contains("value=\"" + user + "\"", page);
		(string, string)[] Form(string html, string pw) => Site.Hidden(html).Concat(new[] { ("yhm", user), ("mm", pw), ("yzm", Site.Find(html, "value=\"([^\"]*)\" readonly=\"ReadOnly\" name=\"yzm\"")), ("ls", "0"), ("login_send", "登录") }).ToArray();
		Assert.Contains("该用户不存在或密码错误", site.Post("/register/login.aspx", Form(page, "wrongpw")));
		// A fresh login page is fetched so the second attempt posts that page's own hidden values
		// and yzm.
		page = site.Get("/register/login.aspx?userid=" + user);
		site.Post("/register/login.aspx", Form(page, "secret1"));

		string profile = site.Get("/register/usermg1.aspx");
		// usermg1.aspx redirects to usermg.aspx with the member's own meditid, and the edit is
		// posted to that redirected address.
		Assert.Contains("usermg.aspx?meditid=", site.Last.RequestMessage.RequestUri.ToString());
		Assert.Contains("value=\"" + user + "@example.cn\"", profile);
		site.PostFiles(site.Last.RequestMessage.RequestUri.PathAndQuery, new[] { ("field1", user), ("field4", "new" + Site.Stamp + "@example.cn"), ("field8", "13900000000"), Site.Submit });
		Assert.Contains("value=\"new" + Site.Stamp + "@example.cn\"", site.Get("/register/usermg1.aspx"));
	}

	[Fact]
	public void ForumSignInBox()
	{
		// A wrong password yields the error text, the right one a script setting the parent page's
		// welcome text.
		Assert.Contains("该用户不存在或密码错误", SignIn(site, "dtuser1", "wrongpass"));
		Assert.Contains("parent.document.all.welcome.innerText='欢迎[dtuser1]'", SignIn(site, "dtuser1", "dtuser1pw"));
		Assert.Contains("欢迎[dtuser1]", site.Get("/DTableBBS/default.aspx"));
	}

	[Fact]
	public void BoardListsSearchesAndFilters()
	{
		string board = site.Get("/DTableBBS/list.aspx?DTable_b=1");
		var rows = Regex.Matches(board, "<td><img src=img_bbsset/(istop|folder).gif></td>");
		string order = string.Join(",", rows.Select(r => r.Groups[1].Value));
		// Reads the row icons in order; the pattern needs at least one sticky topic, all of them
		// ahead of at least one ordinary topic.
		Assert.Matches("^istop(,istop)*(,folder)+$", order);     // sticky topics first
		Assert.Contains("DTable1_page=2", board);
		// Each topic row is followed by a hidden child row holding a table of its replies, headed
		// by topic and replier.
		Assert.Matches("<tr id=\"DTable1_c\\d+\" style=\"display:none\"><td colspan=\\d+><table[^>]*><tr><td>主题</td><td>回复人</td>", board);
		Assert.Contains("show.aspx?keyword=&amp;addnew=true&amp;rMviewid=", board);
		string found = site.Get("/DTableBBS/list.aspx?DTable_b=1&DTable_BBS_kw=" + Site.Enc("/", "十分钟") + "&DTable_BBS_Se=" + Site.Enc("/", "主题"));
		Assert.Single(Regex.Matches(found, "rMviewid=\\d+\">"));
		string none = site.Get("/DTableBBS/list.aspx?DTable_b=1&DTable_BBS_kw=" + Site.Enc("/", "没有这样的帖子") + "&DTable_BBS_Se=" + Site.Enc("/", "模糊"));
		// A fuzzy search with no hits still renders the list, with a count of zero.
		Assert.Contains("共0条记录", none);
		string best = site.Get("/DTableBBS/list.aspx?DTable_b=1&DTable_BBS_JH=true");
		Assert.Contains("精华", best);
		Assert.Single(Regex.Matches(best, "rMviewid=\\d+\">"));
		// A board id that is not a number gets the missing-board message.
		Assert.Contains("没有这个栏目", site.Get("/DTableBBS/list.aspx?DTable_b=x"));
	}

	[Fact]
	public void PostReplyAndReadCount()
	{
		SignIn(site, "dtuser1", "dtuser1pw");
		// Reads the points on profile mviewid=2, which the new topic is expected to raise.
		string score(Site s) => Site.Find(s.Get("/DTableBBS/showuser.aspx?mviewid=2"), "积分</td><td>(\\d+)</td>");
		int before = int.Parse(score(site));
		string form = site.Get("/DTableBBS/add.aspx?addnew=true&DTable_b=1");
		Assert.Contains("name=field5 id=field5 value=\"dtuser1\"", form);
		string title = "新主题" + Site.Stamp;
		site.PostFiles("/DTableBBS/add.aspx?addnew=true&DTable_b=1", new[] { ("field1", title), ("field2", "<p>内容" + Site.Stamp + "</p>"), ("field5", "dtuser1"), Site.Submit });
		Assert.EndsWith("/DTableBBS/list.aspx", site.Last.RequestMessage.RequestUri.AbsolutePath);
		// A visitor's post is refused and, as the next lines check, never reaches the board list.
		Assert.Contains("请登录后再发帖", new Site().PostFiles("/DTableBBS/add.aspx?addnew=true&DTable_b=1", new[] { ("field1", "匿名" + Site.Stamp), ("field2", "内容"), Site.Submit }));
		string board = site.Get("/DTableBBS/list.aspx?DTable_b=1");
		Assert.DoesNotContain("匿名" + Site.Stamp, board);
		string id = Site.Find(board, "rMviewid=(\\d+)\"><span title=\"[^\"]*\">" + title);
		Assert.NotEqual("", id);
		// One new topic adds 7 points; the refused visitor post adds none.
		Assert.Equal(before + 7, int.Parse(score(site)));

		string url = "/DTableBBS/show.aspx?keyword=&addnew=true&rMviewid=" + id;
		string thread = site.Get(url);
		int read = int.Parse(Site.Find(thread, "id=\"L_read\">(\\d+)<"));
		Assert.Contains("内容" + Site.Stamp, thread);
		Reply(site, url, id, "<i>回复" + Site.Stamp + "</i>", "我的回复" + Site.Stamp, "dtuser1");
		thread = site.Get(url);
		Assert.Contains("我的回复" + Site.Stamp, thread);
		// The reply title's <i> tags come back encoded as text.
		Assert.Contains("主题:&lt;i&gt;回复" + Site.Stamp + "&lt;/i&gt;", thread);
		Assert.Contains("第1楼", thread);
		Assert.True(int.Parse(Site.Find(thread, "id=\"L_read\">(\\d+)<")) > read);
	}

	[Fact]
	public void ReplyKeepsItsPictureAndFile()
	{
		SignIn(site, "dtuser1", "dtuser1pw");
		string url = "/DTableBBS/show.aspx?keyword=&addnew=true&rMviewid=1";
		site.Get(url);
		string picture = "dtabletest" + Site.Stamp + ".png", file = "dtabletest" + Site.Stamp + ".txt";
		Reply(site, url, "1", "附件" + Site.Stamp, "附件回复", "dtuser1", ("field3", picture, GridEditTests.Encode(5, 5)), ("field4", file, new byte[] { 65, 66 }));
		string thread = site.Get(url);
		// The picture is shown from img_up and the file linked from file_up, both under their
		// uploaded names.
		Assert.Contains("<img src=img_up/" + picture + ">", thread);
		Assert.Contains("<a href=file_up/" + file + " target=_blank>", thread);
		// Both uploads are read back: the PNG keeps its 5-pixel width and the file its two bytes.
		Assert.Equal(5, GridEditTests.PngWidth(site.GetBytes("/DTableBBS/img_up/" + picture)));
		Assert.Equal(new byte[] { 65, 66 }, site.GetBytes("/DTableBBS/file_up/" + file));
	}

	[Fact]
	public void DeletedReplyLeavesTheCounts()
	{
		SignIn(site, "bbsmaster", "bbsmaster1");
		site.PostFiles("/DTableBBS/add.aspx?addnew=true&DTable_b=1", new[] { ("field1", "计数" + Site.Stamp), ("field2", "内容"), ("field5", "bbsmaster"), Site.Submit });
		string id = Site.Find(site.Get("/DTableBBS/list.aspx?DTable_b=1"), "rMviewid=(\\d+)\"><span title=\"[^\"]*\">计数" + Site.Stamp);
		string url = "/DTableBBS/show.aspx?keyword=&addnew=true&rMviewid=" + id;
		foreach (string reply in new[] { "留下", "删去" })
			Reply(site, url, id, reply + Site.Stamp, reply, "bbsmaster");
		Site visitor = new Site();
		visitor.Get(url);
		// A visitor who has opened the thread still cannot reply.
		Assert.Contains("请登录后再发帖", visitor.PostFiles(url, new[] { ("field1", "过客" + Site.Stamp), ("field2", "过客"), ("field7", id), ("field8", "1"), Site.Submit }));
		// The front page links the newest reply as the topic URL plus #id; that reply id is
		// captured.
		string last = Site.Find(site.Get("/DTableBBS/default.aspx"), "rMviewid=" + id + "#(\\d+)\"");
		Assert.NotEqual(id, last);                               // the arrow leads to the reply itself
		// The thread page carries an anchor named after the reply, which the front page's link
		// targets.
		Assert.Contains("<a name=" + last + ">", site.Get(url));
		Assert.Contains("删除回复操作成功", site.Get("/DTableBBS/update.aspx?b=1&id=" + last + "&op=del"));
		string row = Site.Find(site.Get("/DTableBBS/list.aspx?DTable_b=1"), "(rMviewid=" + id + "\">(?:(?!</tr>).)*</tr>)");
		// After one of the two replies is deleted, the list shows a reply count of 1 before the
		// slash.
		Assert.Matches("<td align=center>1/\\d+</td>", row);
	}

	[Fact]
	public void ModeratorTools()
	{
		Site member = new Site();
		SignIn(member, "dtuser1", "dtuser1pw");
		member.PostFiles("/DTableBBS/add.aspx?addnew=true&DTable_b=1", new[] { ("field1", "管理" + Site.Stamp), ("field2", "待编辑"), ("field5", "dtuser1"), Site.Submit });
		string id = Site.Find(member.Get("/DTableBBS/list.aspx?DTable_b=1"), "rMviewid=(\\d+)\"><span title=\"[^\"]*\">管理" + Site.Stamp);
		// A plain member sees no moderator options, and each moderator action, sticky and edit by
		// GET or POST, is refused.
		Assert.DoesNotContain("管理选项", member.Get("/DTableBBS/show.aspx?addnew=true&rMviewid=" + id));
		Assert.Contains("您没有权限进行管理", member.Get("/DTableBBS/update.aspx?b=1&id=" + id + "&op=zd"));
		Assert.Contains("您没有权限进行管理", member.Get("/DTableBBS/update.aspx?meditid=" + id + "&id=" + id + "&op=edt"));
		Assert.Contains("您没有权限进行管理", member.PostFiles("/DTableBBS/update.aspx?meditid=" + id + "&b=1&id=" + id + "&op=edt", new[] { ("field1", "会员改" + Site.Stamp), Site.Submit }));

		SignIn(site, "bbsmaster", "bbsmaster1");
		Assert.Contains("管理选项", site.Get("/DTableBBS/show.aspx?addnew=true&rMviewid=" + id));
		Assert.Contains("置顶操作成功", site.Get("/DTableBBS/update.aspx?b=1&id=" + id + "&op=zd"));
		// A sticky topic shows the istop icon, and its row still has the expand link to its reply
		// rows.
		Assert.Matches("<td><img src=img_bbsset/istop.gif></td><td ><a href=\"javascript:dtablechild\\('DTable1_c\\d+'\\)\">\\+</a> <a href=\"[^\"]*rMviewid=" + id + "\"", site.Get("/DTableBBS/list.aspx?DTable_b=1"));
		Assert.Contains("解除置顶操作成功", site.Get("/DTableBBS/update.aspx?b=1&id=" + id + "&op=unzd"));
		Assert.Matches("<td><img src=img_bbsset/folder.gif></td><td ><a href=\"javascript:dtablechild\\('DTable1_c\\d+'\\)\">\\+</a> <a href=\"[^\"]*rMviewid=" + id + "\"", site.Get("/DTableBBS/list.aspx?DTable_b=1"));

		string edit = "/DTableBBS/update.aspx?meditid=" + id + "&b=1&id=" + id + "&op=edt";
		Assert.Contains("待编辑", site.Get(edit));
		Assert.Contains("更新帖子成功", site.PostFiles(edit, new[] { ("field1", "已编辑" + Site.Stamp), Site.Submit }));
		Assert.Contains("已编辑" + Site.Stamp, site.Get("/DTableBBS/show.aspx?addnew=true&rMviewid=" + id));

		string notice = "/DTableBBS/update.aspx?b=1&id=" + id + "&op=gg&addnew=true";
		string form = site.Get(notice);
		(string, string) Field(int n) => ("field" + n, System.Net.WebUtility.HtmlDecode(Site.Find(form, "name=field" + n + " id=field" + n + " value=\"([^\"]*)\"")));
		// Fields 2, 3, 5 and 6 go back as the form filled them; only the title and content are the
		// test's own.
		Assert.Contains("发布公告成功", site.PostFiles(notice, new[] { ("field1", "公告" + Site.Stamp), Field(2), Field(3), ("field4", "公告内容" + Site.Stamp), Field(5), Field(6), Site.Submit }));
		string info = Site.Find(site.Get("/DTableBBS/list.aspx?DTable_b=1"), "<a href=showinfo.aspx\\?id=(\\d+)>公告" + Site.Stamp);
		Assert.Contains("公告内容" + Site.Stamp, site.Get("/DTableBBS/showinfo.aspx?id=" + info));

		Assert.Contains("删除帖子操作成功", site.Get("/DTableBBS/update.aspx?b=1&id=" + id + "&op=delete"));
		Assert.DoesNotContain("rMviewid=" + id + "\"", site.Get("/DTableBBS/list.aspx?DTable_b=1"));
		Assert.Contains("该帖子不存在或已被删除", site.Get("/DTableBBS/show.aspx?addnew=true&rMviewid=" + id));
	}

	[Fact]
	public void MembersAndNewestPosts()
	{
		string members = site.Get("/DTableBBS/showuser.aspx");
		Assert.Contains(">bbsmaster</a>", members);
		Assert.Contains("src=\"showUserRcd.aspx?User_ID=1\"", site.Get("/DTableBBS/showuser.aspx?mviewid=1"));
		string posts = site.Get("/DTableBBS/showUserRcd.aspx?User_ID=1");
		Assert.Contains("<td >DTable论坛使用须知</td>", posts);
		Assert.DoesNotContain("Session和Cookie的区别", posts);   // dtuser1's topic
		string newest = site.Get("/DTableBBS/listTop.aspx");
		Assert.Contains("list.aspx?DTable_b=1", newest);
		string found = site.Get("/DTableBBS/listTop.aspx?DTable_BBS_kw=" + Site.Enc("/", "演示程序") + "&DTable_BBS_Se=" + Site.Enc("/", "主题"));
		Assert.Contains("DTable4.0演示程序下载", found);
		// A title search narrows the newest posts: the matching topic stays and an unrelated one
		// is gone.
		Assert.DoesNotContain("Session和Cookie的区别", found);
	}
}
