/*
 * Adds, edits, saves and shows single records of TableName. RenderForm builds a multipart form
 * whose inputs are named fieldN after the Nth entry of Fields, choosing each input kind from the
 * Edit_FieldFormat entry numbered N. Save reads the same fieldN names back, validates and converts
 * them by the same kind, and runs one parameterized insert or update. After that, TemplOut may
 * write a static page and Finish either queues a script or redirects. Upload and Thumbnail store
 * posted files under mapped folders, Tree builds nested select options, and RenderShow prints one
 * record as a two-column table.
 */
namespace dtable
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Web;
	using System.Web.Security;
	using System.Web.UI;

	//添加、编辑、保存和详细显示
	public partial class dTable
	{
		//编辑格式的类型，其它的类型不认识，按字段的类型编辑
		private static readonly string[] EditTypes = new string[] { "autovalue", "defaultvalue", "htmledit", "urlfile", "imagefield", "boolean", "email", "password",
			"userid", "unique", "selectvalue", "dbselectvalue", "checkboxlist", "treemenu", "relatingmenu", "datetime" };

		/// <summary>
		/// Turns Edit_Restriction into an extra and-clause for the update and for loading a record
		/// to edit, so rows outside it count as not found; a blank setting adds nothing, and
		/// "dept=3" gives " and (dept=3)".
		/// </summary>
		private string Restriction()
		{
			return Edit_Restriction.Trim() != "" ? " and (" + Edit_Restriction + ")" : "";
		}

		//保存提交的表单: 字段fieldN对应Edit_FieldList的第N项，检查不通过时显示信息并保留表单
		private void Save()
		{
			// A meditid value means edit mode, but only when CanEdit allows it; otherwise the post
			// is handled as an add.
			string key = QueryStringValue("meditid");
			bool edit = key != null && CanEdit;
			// When neither editing nor addnew=true with CanAdd applies, nothing is saved and no
			// message is set.
			if (!edit && !(QueryStringValue("addnew") == "true" && CanAdd)) return;
			Hashtable fmts = ParseFormat(Edit_FieldFormat);
			Hashtable values = new Hashtable();
			ArrayList cols = new ArrayList();
			ArrayList args = new ArrayList();
			// Index i names the form input fieldi and the format entry i, so it must match
			// RenderForm's numbering; entry 0 of Fields is never written here.
			for (int i = 1; i < Fields.Count; i++)
			{
				string[] field = (string[])Fields[i];
				string col = field[0], label = field[1];
				Type columnType = ColumnType(col);
				// Fields with no Edit_FieldFormat entry get Slots("", 12), so every slot index
				// read below comes from that array.
				string[] format = fmts.ContainsKey(i) ? (string[])fmts[i] : Slots("", 12);
				string type;
				// A recognised kind in slot 2 wins; otherwise byte[] columns are handled as
				// uploaded images and everything else is stored as posted text.
				if (Array.IndexOf(EditTypes, format[2].Trim()) >= 0) type = format[2].Trim();
				else if (columnType == typeof(byte[])) type = "imagefield";
				else type = "";
				string text = FormValue("field" + i);
				object value = text;
				switch (type)
				{
					case "autovalue":
						// The posted value is ignored and slot 3 is stored, so the client cannot
						// change an autovalue field.
						value = text = format[3];
						break;
					case "urlfile":
						// Upload returns null when no file was sent, which makes the field skipped
						// below, so editing without a new file keeps the stored file name.
						value = text = Upload(Page.Request.Files["field" + i], format[3], format[5]);
						break;
					case "imagefield":
						HttpPostedFile file = Page.Request.Files["field" + i];
						// With no uploaded image the column is left out entirely: unchanged on
						// edit, omitted on insert.
						if (file == null || file.ContentLength == 0) continue;
						byte[] bytes = new byte[file.ContentLength];
						file.InputStream.Read(bytes, 0, bytes.Length);
						value = bytes;
						break;
					case "htmledit":
						// The extra fieldN_img upload goes to the folder in slot 3, and its tag is
						// appended to the text; for folder "up" and file a.png, the text gains
						// <img src="up/a.png">.
						string pic = Upload(Page.Request.Files["field" + i + "_img"], format[3], "");
						if (pic != null) value = text = text + "<img src=\"" + Folder(format[3]) + pic + "\">";
						break;
					case "password":
						// A blank password on edit keeps the stored hash by skipping the column.
						if (string.IsNullOrEmpty(text) && edit) continue;
						if (text == null) text = "";
						// Slots 4 and 5 give the allowed length range, and ToInt turns a blank
						// slot into 0 or int.MaxValue; with "6" and "20", a 5-character password
						// sets msg and aborts the whole save.
						if (text.Length < ToInt(format[4], 0) || text.Length > ToInt(format[5], int.MaxValue)) { msg = label + "的长度应在" + format[4] + "到" + format[5] + "个字符之间"; return; }
						// Only the MD5 hash from FormsAuthentication goes to the database.
						value = FormsAuthentication.HashPasswordForStoringInConfigFile(text, "md5");
						break;
					case "userid":
						if (text == null) text = "";
						if (text.Length < ToInt(format[4], 0) || text.Length > ToInt(format[5], int.MaxValue)) { msg = label + "的长度应在" + format[4] + "到" + format[5] + "个字符之间"; return; }
						// The uniqueness check uses the column named in slot 3, or this field's
						// own column, and excludes the record being edited so it can keep its own
						// value.
						if (!Unique(format[3].Trim() != "" ? format[3] : col, text, edit ? key : null)) { msg = label + "[" + text + "]已经存在"; return; }
						break;
					case "unique":
						// Empty input is not checked for uniqueness, so several records may leave
						// the field empty.
						if (!string.IsNullOrEmpty(text) && !Unique(format[3].Trim() != "" ? format[3] : col, text, edit ? key : null)) { msg = label + "[" + text + "]已经存在"; return; }
						break;
					case "email":
						if (!string.IsNullOrEmpty(text) && !Regex.IsMatch(text, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$")) { msg = label + "不是合法的电子邮件地址"; return; }
						break;
					case "datetime":
						DateTime date;
						// The date is only validated; the typed text itself is passed to the
						// database.
						if (!string.IsNullOrEmpty(text) && !DateTime.TryParse(text, out date)) { msg = label + "不是合法的日期"; return; }
						break;
					case "checkboxlist":
						// Turning null into an empty string means unchecking every box clears the
						// column, instead of skipping it as an unsubmitted field.
						if (text == null) text = "";
						value = text;
						break;
				}
				if (value == null) continue;	//没有提交的字段不保存
				// An empty string cannot go into a non-string column: on insert the column is left
				// out so the database default applies, and on edit it is set to NULL.
				if ("".Equals(value) && columnType != typeof(string))
				{
					if (!edit) continue;
					value = DBNull.Value;
				}
				// values keeps the posted text by field number for TemplOut.
				values[i] = text == null ? "" : text;
				cols.Add(col);
				// args holds name/value pairs in column order, so column k's parameter name is
				// args[2 * k].
				args.Add("@f" + i);
				args.Add(value);
			}
			try
			{
				if (edit)
				{
					string sets = "";
					// For example, columns a and b become "a=@f1,b=@f2" when they came from fields
					// 1 and 2.
					for (int k = 0; k < cols.Count; k++) sets += (k > 0 ? "," : "") + cols[k] + "=" + args[2 * k];
					// @key goes after all field pairs, so the index arithmetic above is
					// unaffected.
					args.Add("@key");
					args.Add(key);
					// With no columns to set, no update runs and no error is shown; zero affected
					// rows means the key was not found or is excluded by Restriction, and Finish
					// is skipped.
					if (cols.Count > 0 && Exec("update " + TableName + " set " + sets + " where " + KeyColumn + "=@key" + Restriction(), args.ToArray()) == 0)
					{
						msg = "没有找到可以修改的记录";
						return;
					}
				}
				else
				{
					string names = string.Join(",", (string[])cols.ToArray(typeof(string))), parameters = "";
					for (int k = 0; k < cols.Count; k++) parameters += (k > 0 ? "," : "") + args[2 * k];
					// With nothing to insert, the row is created from column defaults.
					Exec(cols.Count > 0 ? "insert into " + TableName + " (" + names + ") values (" + parameters + ")" : "insert into " + TableName + " default values", args.ToArray());
					// Edit_SQL_AddEnd runs after inserts only, and without parameters.
					if (Edit_SQL_AddEnd != "") Exec(Edit_SQL_AddEnd);
				}
				// The static page is written only after the insert or update has succeeded.
				if (Edit_Templ_Out != "") TemplOut(values);
			}
			catch (Exception ex)
			{
				// Any failure in the write, the add-end SQL or the page output is reported in msg,
				// and the form stays on screen because Finish is not reached.
				msg = "保存失败:" + ex.Message;
				return;
			}
			Finish(edit);
		}

		/// <summary>
		/// Counts rows whose col equals value, leaving out the row with the given key when one is
		/// passed, and reports true only when that count is zero.
		/// </summary>
		private bool Unique(string col, string value, string key)
		{
			DataTable dt = key == null ? Query("select count(*) from " + TableName + " where " + col + "=@v", "@v", value)
				: Query("select count(*) from " + TableName + " where " + col + "=@v and " + KeyColumn + "<>@key", "@v", value, "@key", key);
			return Convert.ToInt32(dt.Rows[0][0]) == 0;
		}

		//保存以后: 执行脚本，或者转到Edit_URL_AddEnd、furl或者列表
		private void Finish(bool edit)
		{
			// The add-next button sends the browser to a fresh add form.
			if (!edit && FormValue("submitaddnext") != null) Redirect(Url("addnew", "true"));
			string script = edit ? Edit_UpdateFinish_Script : Edit_AddFinish_Script;
			string url = edit ? "" : Edit_URL_AddEnd;
			// With no finish script configured but edit windows opening as popups, the default
			// reloads the opener page and closes the popup.
			if (script == "" && Edit_OpenNewWindow != "") script = "if(opener)opener.location.reload();window.close();";
			if (script != "")
			{
				// After an add with Edit_URL_AddEnd set, the script also replaces the window
				// location; the return means no server redirect happens while a script is in use.
				finishScript = script + (url != "" ? "window.location.replace('" + ScriptString(url) + "');" : "");
				return;
			}
			string target;
			// Redirect order: Edit_URL_AddEnd (adds only), then the furl query value, then the
			// list page.
			if (url != "") target = url;
			else
			{
				target = QueryStringValue("furl");
				if (target == null) target = ListUrl();
			}
			Redirect(target);
		}

		/// <summary>
		/// Makes a folder usable as a file-name prefix: "up" becomes "up/", "up/" is unchanged, and
		/// an empty folder stays empty so names stay relative.
		/// </summary>
		private static string Folder(string folder)
		{
			folder = folder.Trim();
			return folder == "" || folder.EndsWith("/") ? folder : folder + "/";
		}

		//上传文件到folder，保存文件名；mini不为空时在其中生成同名的缩略图
		private string Upload(HttpPostedFile file, string folder, string mini)
		{
			// Null means nothing was uploaded, which callers treat as no change to the field.
			if (file == null || file.ContentLength == 0) return null;
			// Keeps only the part after the last slash or backslash, so "C:\a\b.jpg" is stored as
			// "b.jpg".
			string name = file.FileName.Substring(file.FileName.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
			string dir = Page.Server.MapPath(Folder(folder));
			Directory.CreateDirectory(dir);
			// An existing file is never overwritten; the new one gets the current tick count as a
			// prefix instead.
			if (File.Exists(Path.Combine(dir, name))) name = DateTime.Now.Ticks + "_" + name;
			file.SaveAs(Path.Combine(dir, name));
			// The thumbnail gets the same name in the mini folder, so one stored name serves both
			// the image and its thumbnail.
			if (mini.Trim() != "") Thumbnail(Path.Combine(dir, name), Page.Server.MapPath(Folder(mini)), name);
			return name;
		}

		//缩略图的大小为Edit_Miniature_Width和Edit_Miniature_Height，没有设置时宽100
		private void Thumbnail(string src, string dir, string name)
		{
			try
			{
				using (Image img = Image.FromFile(src))
				{
					// Unset or non-positive sizes are derived from the aspect ratio, with a floor
					// of 1; an 800x600 image with neither size set gives width 100 and height
					// 600*100/800 = 75.
					int width = Edit_Miniature_Width, height = Edit_Miniature_Height;
					if (width <= 0 && height <= 0) width = 100;
					if (width <= 0) width = Math.Max(1, img.Width * height / img.Height);
					if (height <= 0) height = Math.Max(1, img.Height * width / img.Width);
					using (Bitmap bitmap = new Bitmap(img, width, height))
					{
						Directory.CreateDirectory(dir);
						// The thumbnail keeps the source image's format.
						bitmap.Save(Path.Combine(dir, name), img.RawFormat);
					}
				}
			}
			catch (Exception)
			{
				//不是图片的文件没有缩略图
			}
		}

		//生成静态页面: 方式|目录|文件名字段|标题字段|标题后缀||模板文件|相关列表SQL@@链接前缀@@打开方式
		private void TemplOut(Hashtable values)
		{
			// Slots splits Edit_Templ_Out into at least eight parts, so every slot read below
			// exists.
			string[] outSet = Slots(Edit_Templ_Out, 8);
			// The output file name is the saved text of the field numbered in slot 2; with no such
			// value, for example when that field was skipped, no page is written.
			string name = values.ContainsKey(ToInt(outSet[2], -1)) ? (string)values[ToInt(outSet[2], -1)] : "";
			if (name == "") return;
			string html = File.ReadAllText(Page.Server.MapPath(outSet[6]));
			// The padding guarantees at least three parts: "select t,id from a@@show.aspx?id="
			// yields the SQL, the link prefix and an empty target.
			string[] list = (outSet[7] + "@@@@").Split(new string[] { "@@" }, StringSplitOptions.None);
			StringBuilder links = new StringBuilder();
			// Each row links column 1 appended to the prefix, shows column 0 as the link text, and
			// shows column 2 after the link when it exists.
			if (list[0].Trim() != "")
				foreach (DataRow row in Query(list[0]).Rows)
					links.Append("<a href=\"" + AttributeValue(list[1] + Text(row[1])) + "\"" + Target(list[2]) + ">" + HttpUtility.HtmlEncode(Text(row[0])) + "</a> " + (row.Table.Columns.Count > 2 ? Text(row[2]) : "") + "<br>");
			// The title is the saved value of the field numbered in slot 3, followed by the suffix
			// in slot 4.
			html = html.Replace("@@title@@", (values.ContainsKey(ToInt(outSet[3], -1)) ? (string)values[ToInt(outSet[3], -1)] : "") + outSet[4]).Replace("@@list@@", links.ToString());
			ArrayList numbers = new ArrayList(values.Keys);
			numbers.Sort();
			// Replacements run in ascending field number, so a placeholder that appears inside an
			// earlier field's value is also replaced by the later field.
			foreach (int number in numbers) html = html.Replace("@@fieldvalue" + number + "@@", (string)values[number]);
			string dir = Page.Server.MapPath(outSet[1]);
			Directory.CreateDirectory(dir);
			// Path.GetFileName keeps any directory part of the value out of the output path; the
			// page is written in UTF-8 under the folder in slot 1.
			File.WriteAllText(Path.Combine(dir, Path.GetFileName(name)), html, Encoding.UTF8);
		}

		//添加(key为null)或编辑的表单，Edit_Templ设置时放入模板(@@fieldnameN@@,@@fieldvalueN@@,@@button@@)
		private void RenderForm(HtmlTextWriter output, string key)
		{
			SaveState();
			Hashtable fmts = ParseFormat(Edit_FieldFormat);
			// After a post, such as a failed validation or a filter click, the submitted values
			// are shown again instead of the stored ones.
			bool posted = Page.Request.HttpMethod == "POST";
			DataRow rec = null;
			if (key != null)
			{
				string cols = "";
				// Every Fields column is selected in order, so rec[i] lines up with Fields[i] and
				// the input fieldi.
				foreach (string[] field in Fields) cols += (cols != "" ? "," : "") + field[0];
				DataTable dt = Query("select " + cols + " from " + TableName + " where " + KeyColumn + "=@key" + Restriction(), "@key", key);
				if (dt.Rows.Count == 0)
				{
					output.Write("<div>没有找到可以编辑的记录</div>");
					return;
				}
				rec = dt.Rows[0];
			}
			string[] sty = Slots(List_Sty_Row1 + "|" + List_Sty_Row2, 2);
			StringBuilder hidden = new StringBuilder(), script = new StringBuilder();
			ArrayList items = new ArrayList();	//序号,标题,输入
			for (int i = 1; i < Fields.Count; i++)
			{
				string[] field = (string[])Fields[i];
				string[] format = fmts.ContainsKey(i) ? (string[])fmts[i] : Slots("", 12);
				string type = Array.IndexOf(EditTypes, format[2].Trim()) >= 0 ? format[2].Trim() : "";
				Type columnType = ColumnType(field[0]);
				object value;
				// Value source priority: posted form, then the stored record, then the slot 3
				// default for defaultvalue fields on add.
				if (posted) value = FormValue("field" + i);
				else if (rec != null) value = rec[i];
				else if (type == "defaultvalue") value = format[3];
				else value = null;
				// Dates are printed with a fixed pattern so they show the same way on every
				// server.
				string valueText = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Text(value);
				string name = "field" + i, input;
				if (type == "autovalue")
				{
					// Autovalue fields become a hidden input and a four-element item; templates
					// can still show that item, but the table layout keeps only three-element
					// items.
					hidden.Append("<input type=hidden name=" + name + " id=" + name + " value=\"" + AttributeValue(format[3]) + "\">");
					items.Add(new string[] { i.ToString(), field[1], HttpUtility.HtmlEncode(format[3]), "" });
					continue;
				}
				// Same fallbacks as Save: bool columns get radio buttons and byte[] columns get a
				// file input.
				if (type == "" && columnType == typeof(bool)) type = "boolean";
				if (type == "" && columnType == typeof(byte[])) type = "imagefield";
				// Slot 7 carries extra attributes for the plain text input, which several kinds
				// below reuse.
				string text = "<input type=text name=" + name + " id=" + name + " value=\"" + AttributeValue(valueText) + "\" size=40 " + format[7] + ">";
				switch (type)
				{
					case "defaultvalue":
						// Slot 4 set to "true" makes the default value read-only.
						input = text.Replace(" size=40", format[4] == "true" ? " size=40 readonly" : " size=40");
						break;
					case "htmledit":
						// The file input is named fieldN_img, which is the name Save reads to
						// append an image to the text.
						input = "<textarea name=" + name + " id=" + name + " rows=10 cols=70>" + HttpUtility.HtmlEncode(valueText) + "</textarea><br>插入图片:<input type=file name=" + name + "_img>";
						break;
					case "urlfile":
						// The current file name is shown as text; leaving the file input empty
						// keeps it, because Upload returns null.
						input = (valueText != "" ? HttpUtility.HtmlEncode(valueText) + " " : "") + "<input type=file name=" + name + " id=" + name + ">";
						break;
					case "imagefield":
						input = "<input type=file name=" + name + " id=" + name + ">";
						break;
					case "password":
						// Passwords are never filled in; on edit the hint tells the user that a
						// blank field keeps the old password.
						input = "<input type=password name=" + name + " id=" + name + " size=20>" + (key != null ? "(不修改请留空)" : "");
						break;
					case "boolean":
						string[] labels;
						// Labels come either from "yes@@no" in slot 3 or from slots 3 and 4, with
						// fixed defaults when those are empty.
						if (format[3].Contains("@@")) labels = format[3].Split(new string[] { "@@" }, StringSplitOptions.None);
						else labels = new string[] { format[3] != "" ? format[3] : "是", format[4] != "" ? format[4] : "否" };
						// Neither radio is checked when the value is neither 1/true nor 0/false,
						// for example on a new record.
						bool on = valueText == "1" || valueText.ToLower() == "true", off = valueText == "0" || valueText.ToLower() == "false";
						input = "<input type=radio name=" + name + " id=" + name + " value=1" + (on ? " checked" : "") + ">" + labels[0] + " <input type=radio name=" + name + " value=0" + (off ? " checked" : "") + ">" + labels[1];
						break;
					case "selectvalue":
						input = "<select name=" + name + " id=" + name + ">";
						// Slot 3 lists the options separated by @@; each option is both value and
						// text, and an exact match is selected.
						foreach (string option in format[3].Split(new string[] { "@@" }, StringSplitOptions.None))
							input += "<option value=\"" + AttributeValue(option) + "\"" + (option == valueText ? " selected" : "") + ">" + option + "</option>";
						input += "</select>";
						break;
					case "dbselectvalue":
						string keyword = FormValue(name + "_kw");
						if (keyword == null) keyword = "";
						// With a keyword entered and a filter SQL in slot 4, every @@ in that SQL
						// is replaced by the keyword with single quotes doubled; otherwise the
						// full list SQL in slot 3 is used.
						input = "<select name=" + name + " id=" + name + "><option value=\"\"></option>" + Options(format[4].Trim() != "" && keyword != "" ? format[4].Replace("@@", keyword.Replace("'", "''")) : format[3], valueText) + "</select>";
						// The filter button posts the form back, and because posted values are
						// redisplayed, the typed keyword stays in its box.
						if (format[4].Trim() != "") input += " <input name=" + name + "_kw value=\"" + AttributeValue(keyword) + "\" size=8> <input type=submit name=dt_filter value=\"筛选\">";
						break;
					case "checkboxlist":
						input = "";
						string group = null;
						// The stored value is a comma-separated list, and a box is checked when
						// its column 0 value is in that list.
						ArrayList chosen = new ArrayList(valueText.Split(','));
						foreach (DataRow dataRow in Query(format[3]).Rows)
						{
							string groupName = dataRow.Table.Columns.Count > 2 ? Text(dataRow[2]) : "";
							// A new group label starts whenever column 2 changes, so the SQL
							// should order rows by group to avoid repeated headings.
							if (groupName != group) { input += (group != null ? "<br>" : "") + (groupName != "" ? "<b>" + groupName + "</b>: " : ""); group = groupName; }
							input += "<input type=checkbox name=" + name + " value=\"" + AttributeValue(Text(dataRow[0])) + "\"" + (chosen.Contains(Text(dataRow[0])) ? " checked" : "") + ">" + Text(dataRow[1]) + " ";
						}
						break;
					case "treemenu":
						// Slot 3 is table@@id column@@name column@@parent column, and slot 4 gives
						// one option attribute string per tree level.
						string[] treeSet = format[3].Split(new string[] { "@@" }, StringSplitOptions.None);
						DataTable tree = Query("select " + treeSet[1] + "," + treeSet[2] + "," + treeSet[3] + " from " + treeSet[0] + " order by " + treeSet[3] + "," + treeSet[1]);
						// Top-level entries are rows whose parent is "0", shown under a root
						// option whose value is also 0.
						input = "<select name=" + name + " id=" + name + "><option value=0>根</option>" + Tree(tree, "0", 0, format[4].Split(new string[] { "@@" }, StringSplitOptions.None), valueText) + "</select>";
						break;
					case "relatingmenu":
						string[] queries = (format[3] + "@@").Split(new string[] { "@@" }, StringSplitOptions.None);
						// The child select has an id but no name, so only the parent's value is
						// posted; it only filters the visible choices.
						input = "<select name=" + name + " id=" + name + " onchange=\"dtablerelate(this)\">" + Options(queries[0], valueText) + "</select> <select id=" + name + "_child>";
						foreach (DataRow dataRow in Query(queries[1]).Rows)
							input += "<option data-p=\"" + AttributeValue(Text(dataRow[1])) + "\">" + HttpUtility.HtmlEncode(Text(dataRow[0])) + "</option>";
						input += "</select>";
						// The call runs once at page load so the child list starts out filtered to
						// the current parent.
						script.Append("dtablerelate(document.getElementById('" + name + "'));");
						break;
					case "datetime":
						input = text + "(如2006-01-02)";
						break;
					default:
						input = text;
						break;
				}
				// Slot 6 is a note printed after the input.
				items.Add(new string[] { i.ToString(), field[1], input + (format[6] != "" ? " " + format[6] : "") });
			}

			string back;
			// With no furl and no list to go back to, the back button uses browser history.
			if (QueryStringValue("furl") == null && !List_Enable) back = "history.back()";
			else
			{
				string backUrl = QueryStringValue("furl");
				if (backUrl == null) backUrl = ListUrl();
				back = "location.href='" + AttributeValue(backUrl) + "'";
			}
			string buttons = "<input type=submit name=submitaddnew id=submitaddnew value=\"提交\">"
				+ (key == null && Edit_EnablePostAndAddNewButton ? " <input type=submit name=submitaddnext value=\"提交并添加下一条\">" : "")
				+ " <input type=button value=\"返回\" onclick=\"" + back + "\">";	//没有列表时返回来的页面
			// Multipart encoding is required for the file inputs, and the form posts back to the
			// same URL so Save can read meditid or addnew.
			StringBuilder sb = new StringBuilder("<form method=post enctype=\"multipart/form-data\" action=\"" + AttributeValue(Page.Request.RawUrl) + "\" name=dtableform>" + hidden);
			if (Edit_Templ != "")
			{
				string[] template = Slots(Edit_Templ, 2);
				// The template path comes from folder and file slots; @@button@@, @@fieldnameN@@
				// and @@fieldvalueN@@ are filled from the same item list.
				string html = File.ReadAllText(Page.Server.MapPath(Folder(template[0]) + template[1])).Replace("@@button@@", buttons);
				foreach (string[] item in items)
					html = html.Replace("@@fieldname" + item[0] + "@@", item[1]).Replace("@@fieldvalue" + item[0] + "@@", item[2]);
				sb.Append(html);
			}
			else
			{
				// Edit_Sty_Table puts two fields in each table row; five fields give three rows,
				// the last padded with empty cells.
				int per = Edit_Sty_Table ? 2 : 1, row = 0;
				string tableStyle = List_Sty_Table;
				if (tableStyle == null) tableStyle = "border=1 cellpadding=3 cellspacing=0 style='border-collapse:collapse'";
				sb.Append("<table " + tableStyle + ">");
				ArrayList shown = new ArrayList();
				foreach (string[] item in items)
					if (item.Length == 3) shown.Add(item);
				for (int k = 0; k < shown.Count; k += per, row++)
				{
					// Rows alternate between the List_Sty_Row1 and List_Sty_Row2 styles.
					sb.Append("<tr " + sty[row % 2] + ">");
					for (int j = k; j < k + per; j++)
						sb.Append(j < shown.Count ? "<td nowrap>" + ((string[])shown[j])[1] + "</td><td>" + ((string[])shown[j])[2] + "</td>" : "<td></td><td></td>");
					sb.Append("</tr>");
				}
				sb.Append("<tr><td colspan=" + 2 * per + " align=center>" + buttons + "</td></tr></table>");
			}
			sb.Append("</form>");
			if (script.Length > 0)
				sb.Append("<script language=javascript>function dtablerelate(p){var s=document.getElementById(p.id+'_child');for(var i=0;i<s.options.length;i++)s.options[i].style.display=s.options[i].getAttribute('data-p')==p.value?'':'none';}" + script + "</script>");
			output.Write(sb.ToString());
		}

		//树形下拉菜单的选项，styles为各层的option属性
		private string Tree(DataTable dt, string parent, int depth, string[] styles, string selected)
		{
			StringBuilder sb = new StringBuilder();
			// The depth cap stops the recursion when parent links form a cycle.
			if (depth > 20) return "";
			foreach (DataRow row in dt.Rows)
			{
				// Every level scans all rows for children of parent.
				if (Text(row[2]) != parent) continue;
				string id = Text(row[0]);
				// Each level adds one more dash, so a depth-2 entry starts with "├───";
				// styles[depth] applies only where that level has a style.
				sb.Append("<option value=\"" + AttributeValue(id) + "\" " + (depth < styles.Length ? styles[depth] : "") + (id == selected ? " selected" : "") + ">├" + new string('─', depth) + "─" + HttpUtility.HtmlEncode(Text(row[1])) + "</option>");
				sb.Append(Tree(dt, id, depth + 1, styles, selected));
			}
			return sb.ToString();
		}

		//详细显示: Show_SQL后加主键，否则Show_FieldList或数据表的字段
		private void RenderShow(HtmlTextWriter output, string key)
		{
			DataTable dt;
			// Show_SQL gets the key parameter appended directly, so it must end just before it, as
			// in "... where id=".
			if (Show_SQL != "") dt = Query(Show_SQL + "@key", "@key", key);
			else dt = Query("select " + (Show_FieldList.Trim() != "" ? Show_FieldList : "*") + " from " + TableName + " where " + KeyColumn + "=@key", "@key", key);
			string links = "<a href=\"" + AttributeValue(Url("mviewid", null)) + "\">返回列表</a>" + (CanEdit ? " " + EditLink(Url("mviewid", null, "meditid", key), "编辑") : "");
			if (dt.Rows.Count == 0)
			{
				output.Write("<div>没有找到记录</div>" + links);
				return;
			}
			Hashtable fmts = ParseFormat(Show_FieldFormat);
			// With Show_Sty the list style supplies the table, name-cell and alternating row
			// attributes; otherwise a plain bordered table is used.
			string[] sty = Show_Sty ? ListStyle() : new string[] { "border=1 cellpadding=3 cellspacing=0 style='border-collapse:collapse'", "", "", "" };
			StringBuilder sb = new StringBuilder("<table " + sty[0] + ">");
			for (int c = 0; c < dt.Columns.Count; c++)
				sb.Append("<tr " + (c % 2 == 0 ? sty[2] : sty[3]) + ">" + (Show_showFieldName ? "<td nowrap " + sty[1] + ">" + dt.Columns[c].ColumnName + "</td>" : "") + "<td>" + Cell(fmts, new Hashtable(), dt.Rows[0], c, key) + "</td></tr>");
			output.Write(sb.Append("</table>").Append(links).ToString());
		}
	}
}
