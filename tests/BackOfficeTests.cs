/*
 * Drives the running site over HTTP to check the back office: its menu pages, adding, editing and
 * deleting rows, the permission messages, the file managers and the guest book's pages. Each test
 * signs in through its own Site, whose later requests keep that sign-in, while a new Site is
 * treated as a visitor who has not signed in. Rows are found in the returned HTML by text built
 * from Site.Stamp, and each test removes what it adds.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// The back office's pages, permissions and file managers, and the guest book with its back-office pages.
public class BackOfficeTests
{
	/// <summary>
	/// xUnit makes a new class instance for each test, so every test starts with its own Site.
	/// </summary>
	readonly Site site = new Site();

	// Adds a row through the page's form, finds it in the list by its marker, edits the marker and deletes the row.
	void AddEditDelete(string page, string markerField, (string, string)[] fields, params (string, string, byte[])[] files)
	{
		// The marker alone locates the new row in the list.
		string marker = "记" + Site.Stamp;
		site.PostFiles(page + "?addnew=true", fields.Append((markerField, marker)).Append(Site.Submit).ToArray(), files);
		// The tempered part (?:(?!</tr>).)* cannot cross a row end, so the capture is the single
		// table row holding a cell whose whole text is the marker.
		string row = Site.Find(site.Get(page), "(<tr (?:(?!</tr>).)*>" + marker + "<(?:(?!</tr>).)*</tr>)");
		string id = Site.Find(row, "meditid=(\\d+)");
		Assert.True(id != "", page + " added no row");
		// The edit posts only the marker field, changed by one character, and the list must then
		// show the new value.
		site.PostFiles(page + "?meditid=" + id, new[] { (markerField, marker + "改"), Site.Submit });
		Assert.Contains(">" + marker + "改<", site.Get(page));
		site.Get(page + "?DTable1_del=" + id);
		Assert.DoesNotContain(">" + marker + "改<", site.Get(page));
	}

	[Fact]
	public void EveryMenuPageOpens()
	{
		site.AdminLogin("dtadmin", "dtadmin123");
		string menu = site.Get("/admin/left.aspx");
		var pages = new List<string>();
		foreach (Match parent in Regex.Matches(menu, "dmenuloadThreadFollow\\((\\d+),0\\)' src"))
			pages.AddRange(Regex.Matches(site.Get("/admin/left.aspx?parentid=" + parent.Groups[1].Value + "&parentdi=0"), "href=([\\w.]+aspx)").Select(m => m.Groups[1].Value));
		// The second menu level must name 16 distinct pages; a page listed twice is still opened
		// once for each appearance.
		Assert.Equal(16, pages.Distinct().Count());
		foreach (string page in pages)      // a list counted from its table, or a file manager's files
			Assert.Matches("共[1-9]\\d*条记录|Filemanager1_del=\\w+\\.\\w+", site.Get("/admin/" + page));
	}

	[Fact]
	public void PagesAddEditAndDeleteRows()
	{
		site.AdminLogin("dtadmin", "dtadmin123");
		AddEditDelete("/admin/menumg.aspx", "field1", new[] { ("field4", "x.aspx") });
		AddEditDelete("/admin/administratorEDT.aspx", "field1", new[] { ("field2", "password123"), ("field3", "论坛公告管理"), ("field4", "0") });
		AddEditDelete("/admin/admin_user_EDT.aspx", "field1", new[] { ("field2", "password123"), ("field3", "1") });
		AddEditDelete("/admin/admin_bbs_bEDT.aspx", "field1", new[] { ("field2", "2"), ("field3", "新栏目") });
		AddEditDelete("/admin/admin_bbs_EDT.aspx", "field2", new[] { ("field1", "1"), ("field3", "内容"), ("field6", "dtuser1") });
		AddEditDelete("/admin/Admin_bbs_ggEDT.aspx", "field2", new[] { ("field1", "1"), ("field3", "2000-01-01"), ("field4", "2000-01-02"), ("field7", "公告") });
		AddEditDelete("/admin/Admin_guestbook_EDT.aspx", "field1", new[] { ("field2", "作者"), ("field3", "留言") });
		// This page's picture column takes an upload, so no other fields are posted and field1
		// carries a 3×3 PNG.
		AddEditDelete("/admin/Admin_guestbook_bqEDT.aspx", "field2", new (string, string)[0], ("field1", "dtabletest" + Site.Stamp + ".png", GridEditTests.Encode(3, 3)));
		AddEditDelete("/admin/admin_photo.aspx", "field1", new[] { ("field3", "lake.png"), ("field4", "1"), ("field6", "dtuser1") });
		AddEditDelete("/admin/admin_photo_kind.aspx", "field1", new[] { ("field5", "dtuser1") });
		AddEditDelete("/admin/admin_Photo_info.aspx", "field2", new[] { ("field1", "1"), ("field3", "过客") });
		Assert.Contains(">dtadmin</a></td>", site.Get("/admin/___admin_user_EDT.aspx"));    // the sign-in log
	}

	[Fact]
	public void PermissionsAreChecked()
	{
		site.AdminLogin("dtworker", "dtworker123");
		Assert.Contains("您没有[管理员权限管理]的权限", site.Get("/admin/admin_qxEDT.aspx"));
		Assert.Contains("您没有[论坛帖子管理]的权限", site.Get("/admin/admin_bbs_EDT.aspx"));
		// dtworker holds the notice permission but not the two above, so only this page opens
		// without a refusal.
		Assert.DoesNotContain("的权限", site.Get("/admin/Admin_bbs_ggEDT.aspx"));
		// A new Site has no sign-in, and the page asks for one.
		Assert.Contains("请先登录后台", new Site().Get("/admin/Admin_bbs_ggEDT.aspx"));
	}

	[Fact]
	public void FileManagersListUploadAndDelete()
	{
		site.AdminLogin("dtadmin", "dtadmin123");
		// The face manager's links carry its RootFolder prefix, which points outside the admin
		// folder.
		Assert.Contains("../DTableBBS/img_face/face1.gif", site.Get("/admin/admin_bbs_faceEDT.aspx"));
		Assert.Contains("bbs_pic1.png", site.Get("/admin/admin_bbs_imgEDT.aspx"));
		string file = "dtabletest" + Site.Stamp + ".txt";
		// Filemanager1 is the control's UniqueID on this page, so its upload field is
		// Filemanager1_file.
		Assert.Contains("已上传" + file, site.PostFiles("/admin/admin_bbs_fileEDT.aspx", new (string, string)[0], ("Filemanager1_file", file, new byte[] { 65, 66 })));
		Assert.Equal(new byte[] { 65, 66 }, site.GetBytes("/DTableBBS/file_up/" + file));
		Assert.Contains("已删除" + file, site.Get("/admin/admin_bbs_fileEDT.aspx?Filemanager1_del=" + file));
		Assert.DoesNotContain(file, site.Get("/admin/admin_bbs_fileEDT.aspx"));
	}

	[Fact]
	public void GuestBookMessagesAndItsBackOffice()
	{
		string list = site.Get("/DTableGuestBook/GuestBookList.aspx");
		string emoticon = Site.Find(list, "<img src=\"(img_face/[^\"]+)\"");
		site.GetBytes("/DTableGuestBook/" + emoticon);
		Assert.Equal("image/gif", site.Last.Content.Headers.ContentType.MediaType);
		string form = site.Get("/DTableGuestBook/show_add.aspx?addnew=true");
		string face = Site.Find(form, "<option value=\"([^\"]+\\.gif)\"");
		// A successful guest post answers with a script that reloads the parent page.
		Assert.Contains("parent.location.reload();", site.PostFiles("/DTableGuestBook/show_add.aspx?addnew=true", new[] { ("field1", "留言" + Site.Stamp), ("field2", "游客"), ("field3", face), ("field4", "你好"), ("field5", "a@b.cn"), Site.Submit }));
		list = site.Get("/DTableGuestBook/GuestBookList.aspx");
		Assert.Contains("<strong>留言" + Site.Stamp + "</strong>", list);
		Assert.Contains("img_face/" + face, list);

		foreach (string admin in new[] { "GuestBookAdmin", "ly_gl" })
		{
			string page = "/DTableGuestBook/admin/houtai/" + admin + ".aspx";
			// Both admin pages edit the same message, so on the second pass its title already ends
			// in 改; the [改]* part accepts either form.
			string row = Site.Find(site.Get(page), "(<tr (?:(?!</tr>).)*>留言" + Site.Stamp + "[改]*<(?:(?!</tr>).)*</tr>)");
			string id = Site.Find(row, "meditid=(\\d+)");
			// The edit form must preselect the face the message was saved with.
			Assert.Contains("<option value=\"" + face + "\" selected>", site.Get(page + "?meditid=" + id));
			site.PostFiles(page + "?meditid=" + id, new[] { ("field1", "留言" + Site.Stamp + "改"), ("field3", face), Site.Submit });
			Assert.Contains(">留言" + Site.Stamp + "改<", site.Get(page));
		}
		Assert.Contains("img_face/" + face, site.Get("/DTableGuestBook/GuestBookList.aspx"));
		foreach (string admin in new[] { "EmoticonAdmin", "bq_gl" })
		{
			string page = "/DTableGuestBook/admin/houtai/" + admin + ".aspx";
			string file = "dtabletest" + admin + Site.Stamp + ".png";
			site.PostFiles(page + "?addnew=true", new[] { ("field2", "表情" + Site.Stamp), Site.Submit }, ("field1", file, GridEditTests.Encode(3, 3)));
			Assert.Contains("<img src=\"../img_face/" + file + "\"", site.Get(page));
			Assert.Equal(3, GridEditTests.PngWidth(site.GetBytes("/DTableGuestBook/img_face/" + file)));
			string id = Site.Find(Site.Find(site.Get(page), "(<tr (?:(?!</tr>).)*" + file + "(?:(?!</tr>).)*</tr>)"), "DTable1_del=(\\d+)");
			site.Get(page + "?DTable1_del=" + id);
			Assert.DoesNotContain(file, site.Get(page));
		}
		// The message, titled with 改 after both edits, is deleted through ly_gl so that the public
		// list no longer shows it.
		string message = Site.Find(Site.Find(site.Get("/DTableGuestBook/admin/houtai/ly_gl.aspx"), "(<tr (?:(?!</tr>).)*>留言" + Site.Stamp + "改<(?:(?!</tr>).)*</tr>)"), "DTable1_del=(\\d+)");
		site.Get("/DTableGuestBook/admin/houtai/ly_gl.aspx?DTable1_del=" + message);
		Assert.DoesNotContain("留言" + Site.Stamp, site.Get("/DTableGuestBook/GuestBookList.aspx"));
	}
}
