/*
 * Checks the photo album with members signed in through the forum's sign-in. It covers the home
 * page totals, private album visibility, photo search, view counts and comments, and the whole
 * life of an album and its photos. Member makes a new Site for each account so sessions never mix,
 * while the site field acts as a visitor. Uploads are generated PNGs whose widths are read back to
 * check the stored file and its thumbnail.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DTableTests;

// The photo album, as a signed-in member.
public class PhotoTests
{
	readonly Site site = new Site();

	/// <summary>
	/// Each call signs in on a new Site, so two Member calls give two separate sessions.
	/// </summary>
	Site Member(string user, string password)
	{
		Site s = new Site();
		ForumTests.SignIn(s, user, password);
		return s;
	}

	[Fact]
	public void HomeShowsTotalsTopPhotosAndOwners()
	{
		string home = site.Get("/DTablePhoto/default.aspx");
		// The three labels only have to hold a number, so the checks pass whatever the counts are.
		Assert.Matches("id=\"L_zs\">\\d+<", home);
		Assert.Matches("id=\"L_today\">\\d+<", home);
		Assert.Matches("id=\"L_xcs\">\\d+<", home);
		Assert.Contains("<img src=\"img_user/dtuser1/mini/lake.png\"", home);
		Assert.Contains("<a href=list.aspx?user=dtuser1>[dtuser1的在线相册]</a>", home);
		Assert.Contains("<a href=list.aspx?user=bbsmaster>", home);
	}

	[Fact]
	public void PrivateAlbumsShowOnlyToAllowedMembers()
	{
		// The family album of dtuser1 shows to its owner and to dtuser2, but not to another member
		// or a visitor, who still see the public album's cover.
		string family = "PName=家庭相册";
		Assert.Contains(family, Member("dtuser1", "dtuser1pw").Get("/DTablePhoto/list.aspx?user=dtuser1"));
		Assert.Contains(family, Member("dtuser2", "dtuser2pw").Get("/DTablePhoto/list.aspx?user=dtuser1"));
		string other = Member("newbie", "newbie123").Get("/DTablePhoto/list.aspx?user=dtuser1");
		Assert.DoesNotContain(family, other);
		Assert.Contains("<img src=\"img_user/dtuser1/mini/lake.png\" width=100", other);   // the public album's cover
		Assert.DoesNotContain(family, site.Get("/DTablePhoto/list.aspx?user=dtuser1"));
	}

	[Fact]
	public void PhotosPageSearchViewAndComment()
	{
		string album = site.Get("/DTablePhoto/ImgList.aspx?user=dtuser1&PID=1&PName=x");
		Assert.Contains("show.aspx?user=dtuser1&PID=1\"", album);
		Assert.Contains("[首页]", album);
		// Searching the subject for one word must list that photo and leave the other one out.
		string found = site.Get("/DTablePhoto/ImgList.aspx?user=dtuser1&PID=1&PName=x&DTable_BBS_kw=" + Site.Enc("/", "西湖") + "&DTable_BBS_Se=" + Site.Enc("/", "主题"));
		Assert.Contains("[西湖晚霞]", found);
		Assert.DoesNotContain("[黄山云海]", found);
		// The view count is read before posting the comment. The post's response shows the same
		// photo again, so its count must be exactly one higher.
		int views = int.Parse(Site.Find(site.Get("/DTablePhoto/show.aspx?user=dtuser1&pid=1"), "id=\"L_dj\">(\\d+)次"));
		string shown = site.Post("/DTablePhoto/show.aspx?user=dtuser1&pid=1", ("pl", "评论" + Site.Stamp), ("thisimgid", "1"), ("Submitpl", "发表"));
		Assert.Contains("评论" + Site.Stamp, shown);
		// A comment from a visitor who is not signed in is credited to the guest name.
		Assert.Contains("[<strong>过客</strong>]", shown);
		Assert.Contains("img_user/dtuser1/lake.png", shown);
		Assert.Equal(views + 1, int.Parse(Site.Find(shown, "id=\"L_dj\">(\\d+)次")));
	}

	[Fact]
	public void CreateEditAndDeleteAlbumAndPhoto()
	{
		Site me = Member("dtuser2", "dtuser2pw");
		string name = "相册" + Site.Stamp;
		Assert.Contains("添加相册完成", me.PostFiles("/DTablePhoto/add.aspx?addnew=true&type=xc&user=dtuser2", new[] { ("field1", name), ("field2", "说明"), ("field3", "1"), ("field5", "dtuser2"), Site.Submit }));
		// The new album's id is read from its link on the owner's list, and the next check
		// requires that link to exist.
		string id = Site.Find(me.Get("/DTablePhoto/list.aspx?user=dtuser2"), "PID=(\\d+)&PName=" + name);
		Assert.NotEqual("", id);
		// pname holds a space and an ampersand, and its encoded form must come back unchanged in
		// the response.
		string updated = me.PostFiles("/DTablePhoto/add.aspx?meditid=" + id + "&user=dtuser2&type=upxc&lb=" + id + "&pname=" + Site.Enc("/", "家 & 人"), new[] { ("field1", name + "改"), ("field3", "1"), Site.Submit });
		Assert.Contains("更新相册完成", updated);
		Assert.Contains("&PName=" + Site.Enc("/", "家 & 人") + "'", updated);
		// Another member sending the same edit under their own name must not get the success
		// message.
		Assert.DoesNotContain("更新相册完成", Member("dtuser1", "dtuser1pw").PostFiles("/DTablePhoto/add.aspx?meditid=" + id + "&user=dtuser1&type=upxc&lb=" + id + "&pname=x", new[] { ("field1", "别人改" + Site.Stamp), ("field3", "1"), Site.Submit }));
		Assert.Contains("PName=" + name + "改", me.Get("/DTablePhoto/list.aspx?user=dtuser2"));

		string file = "dtabletest" + Site.Stamp + ".png";
		string upload = "/DTablePhoto/add.aspx?addnew=true&type=tp&user=dtuser2&lb=" + id + "&PID=" + id + "&PName=x";
		// The upload form must already carry the album id in field4.
		Assert.Contains("name=field4 id=field4 value=\"" + id + "\"", me.Get(upload));
		// A 240 by 120 image is uploaded. The stored copy keeps its width of 240, while the copy
		// under mini is 100 wide.
		Assert.Contains("添加图片完成", me.PostFiles(upload, new[] { ("field1", "<b>照片" + Site.Stamp + "</b>"), ("field2", "说明"), ("field4", id), ("field5", "1"), ("field6", "1"), ("field8", "dtuser2"), Site.Submit }, ("field3", file, GridEditTests.Encode(240, 120))));
		Assert.Equal(240, GridEditTests.PngWidth(me.GetBytes("/DTablePhoto/img_user/dtuser2/" + file)));
		Assert.Equal(100, GridEditTests.PngWidth(me.GetBytes("/DTablePhoto/img_user/dtuser2/mini/" + file)));
		string photos = me.Get("/DTablePhoto/ImgList.aspx?user=dtuser2&PID=" + id + "&PName=x");
		string photo = Site.Find(photos, "show.aspx\\?user=dtuser2&PID=(\\d+)\"");
		// The title was sent with b tags, so every page that shows it must give it HTML-encoded.
		string title = "&lt;b&gt;照片" + Site.Stamp + "&lt;/b&gt;";
		Assert.Contains("<br>" + title + "</a></td>", photos);                                   // the five most viewed
		Assert.Contains("<br>" + title + "[" + name + "改]</td>", me.Get("/DTablePhoto/list.aspx?user=dtuser2"));
		Assert.Contains("id=\"L_zt\">" + title + "<", me.Get("/DTablePhoto/show.aspx?user=dtuser2&pid=" + photo));

		Assert.Contains("更新图片完成", me.PostFiles("/DTablePhoto/add.aspx?type=update&meditid=" + photo + "&PName=x&user=dtuser2&lb=" + id, new[] { ("field1", "照片" + Site.Stamp + "改"), ("field4", id), Site.Submit }));
		Assert.Contains("[照片" + Site.Stamp + "改]", me.Get("/DTablePhoto/ImgList.aspx?user=dtuser2&PID=" + id + "&PName=x"));
		// Deleting the photo must also remove its file, so the next fetch of that file answers
		// 404.
		Assert.Contains("图片删除完成", me.Get("/DTablePhoto/add.aspx?type=del&delid=" + photo + "&PName=x&user=dtuser2&lb=" + id));
		me.GetBytes("/DTablePhoto/img_user/dtuser2/" + file);
		Assert.Equal(System.Net.HttpStatusCode.NotFound, me.Last.StatusCode);

		string second = "dtabletest" + Site.Stamp + "b.png";                                 // an album deleted with a photo in it
		// This photo stays in the album when the album is deleted, so the album delete must remove
		// it as well.
		me.PostFiles(upload, new[] { ("field1", "留在相册" + Site.Stamp), ("field4", id), ("field5", "1"), ("field6", "1"), Site.Submit }, ("field3", second, GridEditTests.Encode(20, 20)));
		// Reads the member's photo total from the list page, so it can be compared before and
		// after the album is deleted.
		int photoCount() => int.Parse(Site.Find(me.Get("/DTablePhoto/list.aspx?user=dtuser2"), "id=\"L_zs\">(\\d+)<"));
		int before = photoCount();
		Assert.Contains("相册删除完成", me.Get("/DTablePhoto/add.aspx?delxc=" + id + "&user=dtuser2&type=delete&lb=" + id + "&pname=x"));
		Assert.DoesNotContain("PName=" + name, me.Get("/DTablePhoto/list.aspx?user=dtuser2"));
		me.GetBytes("/DTablePhoto/img_user/dtuser2/" + second);
		Assert.Equal(System.Net.HttpStatusCode.NotFound, me.Last.StatusCode);
		// The total must drop by exactly the one photo that was still in the deleted album.
		Assert.Equal(before - 1, photoCount());

		string user = "o'b" + Site.Stamp.Substring(0, 6);                                   // a member whose name holds a quote
		new Site().PostFiles("/register/reg.aspx?addnew=true", new[] { ("field1", user), ("field2", "secret1"), ("field3", "1"), ("field4", "ob@example.cn"), Site.Submit });
		// The new member asks to edit a photo id they do not own, and the page must answer with
		// the no-record message.
		Assert.Contains("没有找到可以编辑的记录", Member(user, "secret1").Get("/DTablePhoto/add.aspx?type=update&meditid=1&PName=x&user=" + Site.Enc("/", user) + "&lb=1"));
	}
}
