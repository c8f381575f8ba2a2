/*
 * Lists the files of one site folder with open and delete links, and saves an uploaded file into
 * it. OnPreRender first acts on the request, a delete name in the query string or a posted file,
 * and sets a message; Render then lists the folder as it stands after that. Both request keys
 * start with the control's UniqueID, so several managers on one page stay apart.
 */
namespace filemanager
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// 文件管理控件：列出RootFolder中的文件，可以上传和删除。
	/// </summary>
	[DefaultProperty("RootFolder"), ToolboxData("<{0}:Filemanager runat=server></{0}:Filemanager>")]
	public class Filemanager : WebControl
	{
		private string _RootFolder = "./";
		private string msg = "";

		[Category("Data"), Description("管理的文件夹，相对于本页的地址")]
		public string RootFolder
		{
			get { return _RootFolder; }
			// Render prefixes file names with this value directly, so "../file_up" becomes
			// "../file_up/".
			set { _RootFolder = value.EndsWith("/") ? value : value + "/"; }
		}

		//文件名不能带路径
		private string FilePath(string name)
		{
			if (name == null) return null;
			// Only the last name part is kept, so "../b.txt" means b.txt in the managed folder; an
			// empty result gives null, which callers treat as nothing to do.
			name = Path.GetFileName(name);
			return name == "" ? null : Path.Combine(Page.Server.MapPath(_RootFolder), name);
		}

		//上传和删除在页面的Load之后进行，这时RootFolder已经设置
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			HttpRequest request = Page.Request;
			string del = FilePath(request.QueryString[UniqueID + "_del"]);
			if (del != null && File.Exists(del))
			{
				File.Delete(del);
				msg = "已删除" + Path.GetFileName(del);
			}
			HttpPostedFile file = request.Files[UniqueID + "_file"];
			// An empty file box still posts a zero-length part, which is skipped here.
			if (file != null && file.ContentLength > 0)
			{
				Directory.CreateDirectory(Page.Server.MapPath(_RootFolder));
				file.SaveAs(FilePath(file.FileName));
				msg = "已上传" + Path.GetFileName(file.FileName);
			}
		}

		protected override void Render(HtmlTextWriter output)
		{
			string self = Page.Request.Path;
			// The form posts to the path without its query string, so an upload never repeats a
			// delete request.
			output.Write("<form method=post enctype=\"multipart/form-data\" action=\"" + self + "\">");
			if (msg != "") output.Write("<div>" + HttpUtility.HtmlEncode(msg) + "</div>");
			output.Write("<table border=1 cellpadding=3 cellspacing=0 style='border-collapse: collapse'><tr><th>文件</th><th>大小</th><th>修改时间</th><th>操作</th></tr>");
			DirectoryInfo dir = new DirectoryInfo(Page.Server.MapPath(_RootFolder));
			if (dir.Exists)
				foreach (FileInfo f in dir.GetFiles())
				{
					string name = HttpUtility.HtmlEncode(f.Name);
					output.Write("<tr><td><a href=\"" + _RootFolder + HttpUtility.UrlPathEncode(f.Name) + "\" target=_blank>" + name + "</a></td><td>" + f.Length + "</td><td>" + f.LastWriteTime.ToString("yyyy-MM-dd HH:mm") + "</td>"
						+ "<td><a href=\"" + self + "?" + UniqueID + "_del=" + HttpUtility.UrlEncode(f.Name, Page.Request.ContentEncoding) + "\" onclick=\"return confirm('删除" + name + "?');\">删除</a></td></tr>");
				}
			output.Write("</table><input type=file name=\"" + UniqueID + "_file\"> <input type=submit value=\"上传\"></form>");
		}
	}
}
