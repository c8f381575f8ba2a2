/*
 * Checks the forum home page and the back office's sign-in, menu and sign-out. Each test makes its
 * own Site, so signing in or out in one test leaves the others untouched.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// The forum home and the back office's sign-in and menu.
public class SiteTests
{
	[Fact]
	public void ForumHomeShowsBoardsCountsAndNotices()
	{
		string html = new Site().Get("/DTableBBS/default.aspx");
		Assert.Contains("DTable技术交流", html);                 // a group of boards
		Assert.Contains("<a href=\"list.aspx?DTable_b=1\">", html); // its board
		Assert.Matches("id=\"L_hys\"><a href=showuser.aspx>\\d+</a>", html);
		Assert.Contains("showuser.aspx?username=", html);          // newest member
		Assert.Matches("id=\"L_today\">\\d+<", html);
		Assert.Matches("id=\"L_yesday\">\\d+<", html);
		Assert.Contains("showinfo.aspx?id=1", html);                // current notice of board 1
		// Notice 3 has expired, so it must no longer be linked from the home page.
		Assert.DoesNotContain("showinfo.aspx?id=3", html);          // expired notice
		Assert.Contains("个主题", html);
	}

	[Fact]
	public void BackOfficeRefusesWrongCaptchaAndPassword()
	{
		Site site = new Site();
		// The third argument supplies a wrong captcha, which must be refused even though the
		// password is right.
		Assert.Contains("验证码没有通过", site.AdminLogin("dtadmin", "dtadmin123", "wrong!"));
		Assert.Contains("用户名或密码没有通过验证", site.AdminLogin("dtadmin", "not-the-password"));
		Assert.Contains("请先登录后台", site.Get("/admin/left.aspx"));
	}

	[Fact]
	public void BackOfficeMenuLoadsAndSignsOut()
	{
		Site site = new Site();
		Assert.Contains("登录成功", site.AdminLogin("dtadmin", "dtadmin123"));
		string menu = site.Get("/admin/left.aspx");
		// The first parent id is read from the menu script and used to load that parent's
		// children, which the page writes into the parent's cell.
		string parent = Site.Find(menu, "dmenuloadThreadFollow\\((\\d+),");
		Assert.NotEqual("", parent);
		Assert.Contains("hiddenframe", menu);
		string children = site.Get("/admin/left.aspx?parentid=" + parent + "&parentdi=0");
		Assert.Contains("parent.dmenufollowTd" + parent + ".innerHTML", children);
		string[] pages = { "admin_bbs_bEDT", "admin_bbs_EDT", "Admin_bbs_ggEDT", "admin_bbs_faceEDT", "admin_bbs_imgEDT", "admin_bbs_fileEDT" };
		// The children must be exactly these six links, in this order.
		Assert.Equal(pages.Select(p => "href=" + p + ".aspx"), Regex.Matches(children, "href=[\\w.]+").Select(m => m.Value));
		Assert.Contains("CREATE TABLE [menu_tb]", site.Get("/admin/left.aspx?ShowCreateTable=true"));
		// After signing out, the menu asks for sign-in again.
		site.Get("/admin/left.aspx?loginOut=true");
		Assert.Contains("请先登录后台", site.Get("/admin/left.aspx"));
	}
}
