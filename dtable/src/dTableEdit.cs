namespace dtable
{
	using System;
	using System.Collections.Generic;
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
		private static readonly List<string> EditTypes = new List<string> { "autovalue", "defaultvalue", "htmledit", "urlfile", "imagefield", "boolean", "email", "password",
			"userid", "unique", "selectvalue", "dbselectvalue", "checkboxlist", "treemenu", "relatingmenu", "datetime" };

		private string Restriction()
		{
			return Edit_Restriction.Trim() != "" ? " and (" + Edit_Restriction + ")" : "";
		}

		//保存提交的表单: 字段fieldN对应Edit_FieldList的第N项，检查不通过时显示信息并保留表单
		private void Save()
		{
			string key = Q("meditid");
			bool edit = key != null && CanEdit;
			if (!edit && !(Q("addnew") == "true" && CanAdd)) return;
			Dictionary<int, string[]> fmts = ParseFormat(Edit_FieldFormat);
			Dictionary<int, string> values = new Dictionary<int, string>();
			List<string> cols = new List<string>();
			List<object> args = new List<object>();
			for (int i = 1; i < Fields.Count; i++)
			{
				string col = Fields[i][0], label = Fields[i][1];
				Type ct = ColumnType(col);
				string[] f = fmts.ContainsKey(i) ? fmts[i] : Slots("", 12);
				string type = EditTypes.Contains(f[2].Trim()) ? f[2].Trim() : ct == typeof(byte[]) ? "imagefield" : "";
				string v = F("field" + i);
				object value = v;
				switch (type)
				{
					case "autovalue":
						value = v = f[3];
						break;
					case "urlfile":
						value = v = Upload(Page.Request.Files["field" + i], f[3], f[5]);
						break;
					case "imagefield":
						HttpPostedFile file = Page.Request.Files["field" + i];
						if (file == null || file.ContentLength == 0) continue;
						byte[] b = new byte[file.ContentLength];
						file.InputStream.Read(b, 0, b.Length);
						value = b;
						break;
					case "htmledit":
						string pic = Upload(Page.Request.Files["field" + i + "_img"], f[3], "");
						if (pic != null) value = v = v + "<img src=\"" + Folder(f[3]) + pic + "\">";
						break;
					case "password":
						if (string.IsNullOrEmpty(v) && edit) continue;
						v = v ?? "";
						if (v.Length < ToInt(f[4], 0) || v.Length > ToInt(f[5], int.MaxValue)) { msg = label + "的长度应在" + f[4] + "到" + f[5] + "个字符之间"; return; }
						value = FormsAuthentication.HashPasswordForStoringInConfigFile(v, "md5");
						break;
					case "userid":
						v = v ?? "";
						if (v.Length < ToInt(f[4], 0) || v.Length > ToInt(f[5], int.MaxValue)) { msg = label + "的长度应在" + f[4] + "到" + f[5] + "个字符之间"; return; }
						if (!Unique(f[3].Trim() != "" ? f[3] : col, v, edit ? key : null)) { msg = label + "[" + v + "]已经存在"; return; }
						break;
					case "unique":
						if (!string.IsNullOrEmpty(v) && !Unique(f[3].Trim() != "" ? f[3] : col, v, edit ? key : null)) { msg = label + "[" + v + "]已经存在"; return; }
						break;
					case "email":
						if (!string.IsNullOrEmpty(v) && !Regex.IsMatch(v, @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$")) { msg = label + "不是合法的电子邮件地址"; return; }
						break;
					case "datetime":
						DateTime d;
						if (!string.IsNullOrEmpty(v) && !DateTime.TryParse(v, out d)) { msg = label + "不是合法的日期"; return; }
						break;
					case "checkboxlist":
						value = v = v ?? "";
						break;
				}
				if (value == null) continue;	//没有提交的字段不保存
				if ("".Equals(value) && ct != typeof(string))
				{
					if (!edit) continue;
					value = DBNull.Value;
				}
				values[i] = v ?? "";
				cols.Add(col);
				args.Add("@f" + i);
				args.Add(value);
			}
			try
			{
				if (edit)
				{
					string sets = "";
					for (int k = 0; k < cols.Count; k++) sets += (k > 0 ? "," : "") + cols[k] + "=" + args[2 * k];
					args.Add("@key");
					args.Add(key);
					if (cols.Count > 0 && Exec("update " + TableName + " set " + sets + " where " + KeyColumn + "=@key" + Restriction(), args.ToArray()) == 0)
					{
						msg = "没有找到可以修改的记录";
						return;
					}
				}
				else
				{
					string names = string.Join(",", cols.ToArray()), ps = "";
					for (int k = 0; k < cols.Count; k++) ps += (k > 0 ? "," : "") + args[2 * k];
					Exec(cols.Count > 0 ? "insert into " + TableName + " (" + names + ") values (" + ps + ")" : "insert into " + TableName + " default values", args.ToArray());
					if (Edit_SQL_AddEnd != "") Exec(Edit_SQL_AddEnd);
				}
				if (Edit_Templ_Out != "") TemplOut(values);
			}
			catch (Exception ex)
			{
				msg = "保存失败:" + ex.Message;
				return;
			}
			Finish(edit);
		}

		private bool Unique(string col, string value, string key)
		{
			DataTable dt = key == null ? Query("select count(*) from " + TableName + " where " + col + "=@v", "@v", value)
				: Query("select count(*) from " + TableName + " where " + col + "=@v and " + KeyColumn + "<>@key", "@v", value, "@key", key);
			return Convert.ToInt32(dt.Rows[0][0]) == 0;
		}

		//保存以后: 执行脚本，或者转到Edit_URL_AddEnd、furl或者列表
		private void Finish(bool edit)
		{
			if (!edit && F("submitaddnext") != null) Redirect(Url("addnew", "true"));
			string script = edit ? Edit_UpdateFinish_Script : Edit_AddFinish_Script;
			string url = edit ? "" : Edit_URL_AddEnd;
			if (script == "" && Edit_OpenNewWindow != "") script = "if(opener)opener.location.reload();window.close();";
			if (script != "")
			{
				finishScript = script + (url != "" ? "window.location.replace('" + Js(url) + "');" : "");
				return;
			}
			Redirect(url != "" ? url : Q("furl") ?? ListUrl());
		}

		private static string Folder(string f)
		{
			f = f.Trim();
			return f == "" || f.EndsWith("/") ? f : f + "/";
		}

		//上传文件到folder，保存文件名；mini不为空时在其中生成同名的缩略图
		private string Upload(HttpPostedFile file, string folder, string mini)
		{
			if (file == null || file.ContentLength == 0) return null;
			string name = file.FileName.Substring(file.FileName.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
			string dir = Page.Server.MapPath(Folder(folder));
			Directory.CreateDirectory(dir);
			if (File.Exists(Path.Combine(dir, name))) name = DateTime.Now.Ticks + "_" + name;
			file.SaveAs(Path.Combine(dir, name));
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
					int w = Edit_Miniature_Width, h = Edit_Miniature_Height;
					if (w <= 0 && h <= 0) w = 100;
					if (w <= 0) w = Math.Max(1, img.Width * h / img.Height);
					if (h <= 0) h = Math.Max(1, img.Height * w / img.Width);
					using (Bitmap b = new Bitmap(img, w, h))
					{
						Directory.CreateDirectory(dir);
						b.Save(Path.Combine(dir, name), img.RawFormat);
					}
				}
			}
			catch (Exception)
			{
				//不是图片的文件没有缩略图
			}
		}

		//生成静态页面: 方式|目录|文件名字段|标题字段|标题后缀||模板文件|相关列表SQL@@链接前缀@@打开方式
		private void TemplOut(Dictionary<int, string> values)
		{
			string[] o = Slots(Edit_Templ_Out, 8);
			string name = values.ContainsKey(ToInt(o[2], -1)) ? values[ToInt(o[2], -1)] : "";
			if (name == "") return;
			string html = File.ReadAllText(Page.Server.MapPath(o[6]));
			string[] list = (o[7] + "@@@@").Split(new string[] { "@@" }, StringSplitOptions.None);
			StringBuilder links = new StringBuilder();
			if (list[0].Trim() != "")
				foreach (DataRow r in Query(list[0]).Rows)
					links.Append("<a href=\"" + Attr(list[1] + Text(r[1])) + "\"" + Target(list[2]) + ">" + HttpUtility.HtmlEncode(Text(r[0])) + "</a> " + (r.Table.Columns.Count > 2 ? Text(r[2]) : "") + "<br>");
			html = html.Replace("@@title@@", (values.ContainsKey(ToInt(o[3], -1)) ? values[ToInt(o[3], -1)] : "") + o[4]).Replace("@@list@@", links.ToString());
			foreach (KeyValuePair<int, string> v in values) html = html.Replace("@@fieldvalue" + v.Key + "@@", v.Value);
			string dir = Page.Server.MapPath(o[1]);
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, Path.GetFileName(name)), html, Encoding.UTF8);
		}

		//添加(key为null)或编辑的表单，Edit_Templ设置时放入模板(@@fieldnameN@@,@@fieldvalueN@@,@@button@@)
		private void RenderForm(HtmlTextWriter output, string key)
		{
			SaveState();
			Dictionary<int, string[]> fmts = ParseFormat(Edit_FieldFormat);
			bool posted = Page.Request.HttpMethod == "POST";
			DataRow rec = null;
			if (key != null)
			{
				string cols = "";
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
			List<string[]> items = new List<string[]>();	//序号,标题,输入
			for (int i = 1; i < Fields.Count; i++)
			{
				string[] f = fmts.ContainsKey(i) ? fmts[i] : Slots("", 12);
				string type = EditTypes.Contains(f[2].Trim()) ? f[2].Trim() : "";
				Type ct = ColumnType(Fields[i][0]);
				object v = posted ? F("field" + i) : rec != null ? rec[i] : type == "defaultvalue" ? f[3] : null;
				string s = v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Text(v);
				string name = "field" + i, input;
				if (type == "autovalue")
				{
					hidden.Append("<input type=hidden name=" + name + " id=" + name + " value=\"" + Attr(f[3]) + "\">");
					items.Add(new string[] { i.ToString(), Fields[i][1], HttpUtility.HtmlEncode(f[3]), "" });
					continue;
				}
				if (type == "" && ct == typeof(bool)) type = "boolean";
				if (type == "" && ct == typeof(byte[])) type = "imagefield";
				string text = "<input type=text name=" + name + " id=" + name + " value=\"" + Attr(s) + "\" size=40 " + f[7] + ">";
				switch (type)
				{
					case "defaultvalue":
						input = text.Replace(" size=40", f[4] == "true" ? " size=40 readonly" : " size=40");
						break;
					case "htmledit":
						input = "<textarea name=" + name + " id=" + name + " rows=10 cols=70>" + HttpUtility.HtmlEncode(s) + "</textarea><br>插入图片:<input type=file name=" + name + "_img>";
						break;
					case "urlfile":
						input = (s != "" ? HttpUtility.HtmlEncode(s) + " " : "") + "<input type=file name=" + name + " id=" + name + ">";
						break;
					case "imagefield":
						input = "<input type=file name=" + name + " id=" + name + ">";
						break;
					case "password":
						input = "<input type=password name=" + name + " id=" + name + " size=20>" + (key != null ? "(不修改请留空)" : "");
						break;
					case "boolean":
						string[] labels = f[3].Contains("@@") ? f[3].Split(new string[] { "@@" }, StringSplitOptions.None) : new string[] { f[3] != "" ? f[3] : "是", f[4] != "" ? f[4] : "否" };
						bool on = s == "1" || s.ToLower() == "true", off = s == "0" || s.ToLower() == "false";
						input = "<input type=radio name=" + name + " id=" + name + " value=1" + (on ? " checked" : "") + ">" + labels[0] + " <input type=radio name=" + name + " value=0" + (off ? " checked" : "") + ">" + labels[1];
						break;
					case "selectvalue":
						input = "<select name=" + name + " id=" + name + ">";
						foreach (string o in f[3].Split(new string[] { "@@" }, StringSplitOptions.None))
							input += "<option value=\"" + Attr(o) + "\"" + (o == s ? " selected" : "") + ">" + o + "</option>";
						input += "</select>";
						break;
					case "dbselectvalue":
						string kw = F(name + "_kw") ?? "";
						input = "<select name=" + name + " id=" + name + "><option value=\"\"></option>" + Options(f[4].Trim() != "" && kw != "" ? f[4].Replace("@@", kw.Replace("'", "''")) : f[3], s) + "</select>";
						if (f[4].Trim() != "") input += " <input name=" + name + "_kw value=\"" + Attr(kw) + "\" size=8> <input type=submit name=dt_filter value=\"筛选\">";
						break;
					case "checkboxlist":
						input = "";
						string group = null;
						List<string> chosen = new List<string>(s.Split(','));
						foreach (DataRow r in Query(f[3]).Rows)
						{
							string g = r.Table.Columns.Count > 2 ? Text(r[2]) : "";
							if (g != group) { input += (group != null ? "<br>" : "") + (g != "" ? "<b>" + g + "</b>: " : ""); group = g; }
							input += "<input type=checkbox name=" + name + " value=\"" + Attr(Text(r[0])) + "\"" + (chosen.Contains(Text(r[0])) ? " checked" : "") + ">" + Text(r[1]) + " ";
						}
						break;
					case "treemenu":
						string[] t = f[3].Split(new string[] { "@@" }, StringSplitOptions.None);
						DataTable tree = Query("select " + t[1] + "," + t[2] + "," + t[3] + " from " + t[0] + " order by " + t[3] + "," + t[1]);
						input = "<select name=" + name + " id=" + name + "><option value=0>根</option>" + Tree(tree, "0", 0, f[4].Split(new string[] { "@@" }, StringSplitOptions.None), s) + "</select>";
						break;
					case "relatingmenu":
						string[] q = (f[3] + "@@").Split(new string[] { "@@" }, StringSplitOptions.None);
						input = "<select name=" + name + " id=" + name + " onchange=\"dtablerelate(this)\">" + Options(q[0], s) + "</select> <select id=" + name + "_child>";
						foreach (DataRow r in Query(q[1]).Rows)
							input += "<option data-p=\"" + Attr(Text(r[1])) + "\">" + HttpUtility.HtmlEncode(Text(r[0])) + "</option>";
						input += "</select>";
						script.Append("dtablerelate(document.getElementById('" + name + "'));");
						break;
					case "datetime":
						input = text + "(如2006-01-02)";
						break;
					default:
						input = text;
						break;
				}
				items.Add(new string[] { i.ToString(), Fields[i][1], input + (f[6] != "" ? " " + f[6] : "") });
			}

			string buttons = "<input type=submit name=submitaddnew id=submitaddnew value=\"提交\">"
				+ (key == null && Edit_EnablePostAndAddNewButton ? " <input type=submit name=submitaddnext value=\"提交并添加下一条\">" : "")
				+ " <input type=button value=\"返回\" onclick=\"" + (Q("furl") == null && !List_Enable ? "history.back()" : "location.href='" + Attr(Q("furl") ?? ListUrl()) + "'") + "\">";	//没有列表时返回来的页面
			StringBuilder sb = new StringBuilder("<form method=post enctype=\"multipart/form-data\" action=\"" + Attr(Page.Request.RawUrl) + "\" name=dtableform>" + hidden);
			if (Edit_Templ != "")
			{
				string[] t = Slots(Edit_Templ, 2);
				string html = File.ReadAllText(Page.Server.MapPath(Folder(t[0]) + t[1])).Replace("@@button@@", buttons);
				foreach (string[] item in items)
					html = html.Replace("@@fieldname" + item[0] + "@@", item[1]).Replace("@@fieldvalue" + item[0] + "@@", item[2]);
				sb.Append(html);
			}
			else
			{
				int per = Edit_Sty_Table ? 2 : 1, row = 0;
				sb.Append("<table " + (List_Sty_Table ?? "border=1 cellpadding=3 cellspacing=0 style='border-collapse:collapse'") + ">");
				List<string[]> shown = items.FindAll(x => x.Length == 3);
				for (int k = 0; k < shown.Count; k += per, row++)
				{
					sb.Append("<tr " + sty[row % 2] + ">");
					for (int j = k; j < k + per; j++)
						sb.Append(j < shown.Count ? "<td nowrap>" + shown[j][1] + "</td><td>" + shown[j][2] + "</td>" : "<td></td><td></td>");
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
			if (depth > 20) return "";
			foreach (DataRow r in dt.Rows)
			{
				if (Text(r[2]) != parent) continue;
				string id = Text(r[0]);
				sb.Append("<option value=\"" + Attr(id) + "\" " + (depth < styles.Length ? styles[depth] : "") + (id == selected ? " selected" : "") + ">├" + new string('─', depth) + "─" + HttpUtility.HtmlEncode(Text(r[1])) + "</option>");
				sb.Append(Tree(dt, id, depth + 1, styles, selected));
			}
			return sb.ToString();
		}

		//详细显示: Show_SQL后加主键，否则Show_FieldList或数据表的字段
		private void RenderShow(HtmlTextWriter output, string key)
		{
			DataTable dt = Show_SQL != "" ? Query(Show_SQL + "@key", "@key", key)
				: Query("select " + (Show_FieldList.Trim() != "" ? Show_FieldList : "*") + " from " + TableName + " where " + KeyColumn + "=@key", "@key", key);
			string links = "<a href=\"" + Attr(Url("mviewid", null)) + "\">返回列表</a>" + (CanEdit ? " " + EditLink(Url("mviewid", null, "meditid", key), "编辑") : "");
			if (dt.Rows.Count == 0)
			{
				output.Write("<div>没有找到记录</div>" + links);
				return;
			}
			Dictionary<int, string[]> fmts = ParseFormat(Show_FieldFormat);
			string[] sty = Show_Sty ? ListStyle() : new string[] { "border=1 cellpadding=3 cellspacing=0 style='border-collapse:collapse'", "", "", "" };
			StringBuilder sb = new StringBuilder("<table " + sty[0] + ">");
			for (int c = 0; c < dt.Columns.Count; c++)
				sb.Append("<tr " + (c % 2 == 0 ? sty[2] : sty[3]) + ">" + (Show_showFieldName ? "<td nowrap " + sty[1] + ">" + dt.Columns[c].ColumnName + "</td>" : "") + "<td>" + Cell(fmts, new HashSet<int>(), dt.Rows[0], c, key) + "</td></tr>");
			output.Write(sb.Append("</table>").Append(links).ToString());
		}
	}
}
