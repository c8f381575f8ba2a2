namespace dtable
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Text;
	using System.Web;
	using System.Web.UI;

	//列表：查询、排序、分页、风格、模板、子表、导出和表格内编辑
	public partial class dTable
	{
		//内置风格的颜色: 标题背景,标题文字,行1,行2,鼠标经过,边框
		private static readonly string[][] Colors = {
			new string[] { "", "", "", "", "#EEEEEE", "" },							//0 表格默认风格
			new string[] { "#D4D0C8", "#000000", "#FFFFFF", "#F7F7F7", "#E0E0E0", "#808080" },	//1 细线经典表格
			new string[] { "#E0E0E0", "#333333", "#FFFFFF", "#F5F5F5", "#DDDDDD", "#C0C0C0" },	//2 细线浅灰
			new string[] { "#E6D8A8", "#5A4A1A", "#FFFBEA", "#F7EFD2", "#EEDFA8", "#C8B070" },	//3 沙黄
			new string[] { "#000000", "#FFFFFF", "#FFFFFF", "#E8E8E8", "#CCCCCC", "#000000" },	//4 高对比黑白
			new string[] { "#66CC66", "#FFFFFF", "#F0FFF0", "#DDF5DD", "#BBEEBB", "#339933" },	//5 亮绿
			new string[] { "#3399CC", "#FFFFFF", "#F0F8FF", "#DDEEF8", "#BBDDEE", "#336699" },	//6 亮海蓝
			new string[] { "#8899AA", "#FFFFFF", "#F4F6F8", "#E4E8EC", "#CCD4DC", "#667788" },	//7 亮蓝灰
			new string[] { "#003366", "#FFFFFF", "#F0F4F8", "#DDE4EC", "#C0CCDD", "#003366" },	//8 深海军蓝
			new string[] { "#A9B878", "#FFFFFF", "#FAFBF2", "#EFF2DF", "#DDE4C0", "#7F8F4F" },	//9 浅橄榄绿
			new string[] { "#99CC99", "#003300", "#F6FFF6", "#E8F6E8", "#D0EED0", "#669966" },	//10 浅月亮绿
			new string[] { "#4F81BD", "#FFFFFF", "#DCE6F1", "#B8CCE4", "#95B3D7", "#4F81BD" },	//11 彩蓝表格
			new string[] { "#ECE9D8", "#000000", "#FFFFFF", "#FFFFFF", "#FFFFE0", "#ACA899" } };	//21 数据表格式
		//12-20是2-10的表格样式

		//表格,标题行,行1,行2,鼠标颜色(经过|离开|点击)
		private string[] ListStyle()
		{
			int n = List_StyNum < 0 || List_StyNum > 22 ? 0 : List_StyNum;
			string[] c = Colors[n >= 21 ? 12 : n >= 12 ? n - 10 : n];
			string table = n == 0 ? "border=1 cellpadding=3 cellspacing=0"
				: n <= 10 ? "border=0 cellpadding=3 cellspacing=1 bgcolor=" + c[5]
				: "border=1 cellpadding=3 cellspacing=0 bordercolor=" + c[5] + " style='border-collapse:collapse" + (n >= 21 ? ";font-size:12px" : "") + "'";
			return new string[] {
				List_Sty_Table ?? table,
				List_Sty_Title ?? (c[0] == "" ? "" : "bgcolor=" + c[0] + " style='color:" + c[1] + "'"),
				List_Sty_Row1 ?? (c[2] == "" ? "" : "bgcolor=" + c[2]),
				List_Sty_Row2 ?? (c[3] == "" ? "" : "bgcolor=" + c[3]),
				List_Sty_Mouse ?? c[4] + "||" };
		}

		//查询项: 输入名,字段,类型,标题,比较符,参数1,参数2
		private List<string[]> SearchItems()
		{
			List<string[]> items = new List<string[]>();
			foreach (string entry in Search.Split('^'))
			{
				string[] s = Slots(entry, 5);
				int u = s[0].LastIndexOf("_dtable");
				if (u > 0) items.Add(new string[] { s[0], s[0].Substring(0, u), s[0].Substring(u + 7), s[1], s[2].Trim().ToLower(), s[3], s[4] });
			}
			return items;
		}

		private static string Condition(string[] item, string value, string p, List<object> args)
		{
			string col = item[1], op = item[4] == "" ? "=" : item[4];
			if (item[2] == "boolean")
				value = value == item[5] ? "1" : value == item[6] ? "0" : value;
			args.Add(p);
			args.Add(item[2] == "string" && op == "like" ? "%" + value + "%" : value);
			if (item[2] == "time" && op == "=") return "cast(" + col + " as date)=" + p;
			return col + " " + op + " " + p;
		}

		//在List_SQL的where中加入条件，没有where时加在group by或order by之前
		private static string AddWhere(string sql, string cond)
		{
			int depth = 0, where = -1, end = -1;
			for (int i = 0; i < sql.Length; i++)
			{
				char c = sql[i];
				if (c == '\'' || c == '[') { i = sql.IndexOf(c == '[' ? ']' : '\'', i + 1); if (i < 0) break; }
				else if (c == '(') depth++;
				else if (c == ')') depth--;
				else if (depth == 0 && (i == 0 || !char.IsLetterOrDigit(sql[i - 1])))
				{
					if (where < 0 && Word(sql, i, "where")) where = i;
					else if (end < 0 && (Word(sql, i, "group") || Word(sql, i, "order"))) end = i;
				}
			}
			if (end < 0) end = sql.Length;
			if (where < 0) return sql.Substring(0, end) + " where " + cond + " " + sql.Substring(end);
			return sql.Substring(0, where + 5) + " (" + cond + ") and (" + sql.Substring(where + 5, end - where - 5) + ") " + sql.Substring(end);
		}

		private static bool Word(string s, int i, string w)
		{
			return string.Compare(s, i, w, 0, w.Length, true) == 0 && (i + w.Length >= s.Length || !char.IsLetterOrDigit(s[i + w.Length]));
		}

		//列表的数据，加入查询条件，按排序参数排序
		private List<DataRow> ListRows(out DataTable dt)
		{
			List<string> conds = new List<string>();
			List<object> args = new List<object>();
			List<string[]> items = SearchItems();
			if (Search_Mode == 2 || Search_Mode == 4)
			{
				int n = ToInt(Q(Key("sf")), -1);
				if (n >= 0 && n < items.Count && (Q(Key("sk")) ?? "") != "") conds.Add(Condition(items[n], Q(Key("sk")), "@dts0", args));
			}
			else if (Search_Mode > 0)
				for (int i = 0; i < items.Count; i++)
					if ((Q(items[i][0]) ?? "") != "") conds.Add(Condition(items[i], Q(items[i][0]), "@dts" + i, args));
			dt = Query(conds.Count > 0 ? AddWhere(List_SQL, string.Join(" and ", conds.ToArray())) : List_SQL, args.ToArray());
			DataView dv = dt.DefaultView;
			int sort = ToInt(Q(Key("sort")), -1);
			if (List_EnableSort && sort >= 0 && sort < dt.Columns.Count)
				dv.Sort = "[" + dt.Columns[sort].ColumnName.Replace("]", "\\]") + "]" + (Q(Key("desc")) == "1" ? " DESC" : "");
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRowView r in dv) rows.Add(r.Row);
			return rows;
		}

		//列表的字段格式，旧属性List_AutoSum_No和List_FormatCur_No/str也折合在内
		private Dictionary<int, string[]> ListFormats(out HashSet<int> cur)
		{
			Dictionary<int, string[]> fmts = ParseFormat(List_FieldFormat);
			cur = new HashSet<int>();
			foreach (string n in List_FormatCur_No.Split('|'))
				if (n.Trim() != "") cur.Add(ToInt(n, -1));
			if (List_AutoSum_No >= 0)
				fmts[List_AutoSum_No] = Slots(List_AutoSum_No + "||autosum|" + (cur.Contains(List_AutoSum_No) ? List_FormatCur_str : ""), 12);
			return fmts;
		}

		//显示的字段：第0列是主键，不显示；hiddenfield不显示
		private static List<int> Shown(DataTable dt, Dictionary<int, string[]> fmts)
		{
			List<int> cols = new List<int>();
			for (int c = 1; c < dt.Columns.Count; c++)
				if (!fmts.ContainsKey(c) || fmts[c][2] != "hiddenfield") cols.Add(c);
			return cols;
		}

		//字段的显示值，用于列表和详细显示
		private string Cell(Dictionary<int, string[]> fmts, HashSet<int> cur, DataRow row, int c, string key)
		{
			object v = row[c];
			string s = Text(v);
			string[] f;
			if (cur.Contains(c) && !(v is DBNull)) s = List_FormatCur_str + Convert.ToDecimal(v).ToString("N2");
			if (v is byte[] && !fmts.ContainsKey(c)) return "<img src=\"" + Attr(Url(Key("img"), row.Table.Columns[c].ColumnName, Key("key"), key)) + "\">";	//没有格式的二进制字段显示为图片
			if (!fmts.TryGetValue(c, out f)) return s;
			switch (f[2].Trim())
			{
				case "boolean":
					if (v is DBNull) return "";
					string[] labels = f[3].Contains("@@") ? f[3].Split(new string[] { "@@" }, StringSplitOptions.None) : new string[] { f[3], f[4] };
					return s == "1" || s.ToLower() == "true" ? labels[0] : labels[1];
				case "urlimage":
					if (s == "") return "";
					string img = "<img src=\"" + Attr(Folder(f[3]) + s) + "\" " + f[6] + " border=0>";
					return f[4] == "" ? img : "<a href=\"" + Attr(Folder(f[4]) + s) + "\"" + Target(f[5]) + ">" + img + "</a>";
				case "imagefield":
					if (v is DBNull) return "";
					return "<img src=\"" + Attr(Url(Key("img"), f[3], Key("key"), key)) + "\" " + f[4] + ">";
				case "linkfield":
					return "<a href=\"" + Attr(f[3] + ValueOf(row, f[4], c)) + "\"" + Target(f[5]) + (f[6] != "" ? " title=\"" + Attr(f[6]) + "\"" : "") + ">" + s + "</a>";
				case "clickfield":
					return "<a href=\"javascript:" + f[3] + "('" + Attr(Js(ValueOf(row, f[4], c))) + "')\">" + (f[5] != "" ? f[5] : s) + "</a>";
				case "custom":
					return v is DBNull ? "" : string.Format(f[3], v);
				case "condition":
					return (Test(s, f[3], f[4]) ? f[5] : f[6]).Replace("@@", s);
				case "insertstring":
					return f[3] + s + f[4];
				case "text":
					int max = ToInt(f[3], 0);
					string t = max > 0 && s.Length > max ? s.Substring(0, max) + "..." : s;
					return "<span title=\"" + Attr(ValueOf(row, f[4], c)) + "\">" + t + "</span>";
			}
			return s;
		}

		private static string ValueOf(DataRow row, string index, int def)
		{
			int i = ToInt(index, def);
			return i >= 0 && i < row.Table.Columns.Count ? Text(row[i]) : "";
		}

		private static string Target(string t)
		{
			return t == "" ? "" : t.StartsWith("target=") ? " " + t : " target=" + t;
		}

		//条件: spec为 值@@类型(int,string,boolean)，op为比较符
		private static bool Test(string value, string spec, string op)
		{
			string[] t = (spec + "@@string").Split(new string[] { "@@" }, StringSplitOptions.None);
			string type = t[1].ToLower();
			op = op.Trim().ToLower();
			int cmp;
			if (type == "int" || type == "numeric")
			{
				decimal a, b;
				if (!decimal.TryParse(value, out a) || !decimal.TryParse(t[0], out b)) return false;
				cmp = a.CompareTo(b);
			}
			else if (type == "boolean")
				cmp = (value == "1" || value.ToLower() == "true") == (t[0] == "1" || t[0].ToLower() == "true") ? 0 : 1;
			else if (op == "like") return value.IndexOf(t[0]) >= 0;
			else cmp = string.CompareOrdinal(value, t[0]);
			switch (op)
			{
				case "=": case "like": return cmp == 0;
				case "<>": case "!=": return cmp != 0;
				case ">": return cmp > 0;
				case ">=": return cmp >= 0;
				case "<": return cmp < 0;
				case "<=": return cmp <= 0;
			}
			return false;
		}

		private void RenderList(HtmlTextWriter output)
		{
			DataTable dt;
			List<DataRow> rows;
			try { rows = ListRows(out dt); }
			catch (Exception ex)
			{
				output.Write(SearchForm() + "<div style='color:red'>" + HttpUtility.HtmlEncode(ex.Message) + "</div>");
				return;
			}
			HashSet<int> cur;
			Dictionary<int, string[]> fmts = ListFormats(out cur);
			List<int> cols = Shown(dt, fmts);
			string[] sty = ListStyle();
			string[] mouse = Slots(sty[4], 3);
			string[] num = Slots(List_NumCol, 8);
			string numType = num[0].Trim() != "" ? num[0].Trim() : "number";	//默认显示序号，none为不显示
			bool grid = List_StyNum == 22 && CanEdit;
			int size = Page_Size > 0 ? Page_Size : 10;
			int pages = Math.Max(1, (rows.Count + size - 1) / size);
			int page = Math.Min(Math.Max(ToInt(Q(Key("page")), 1), 1), pages);
			int first = (page - 1) * size, last = Math.Min(rows.Count, first + size);
			StringBuilder sb = new StringBuilder();

			sb.Append(SearchForm()).Append(List_Templ_Top);
			if (CanAdd || List_Out.StartsWith("Enable"))
			{
				sb.Append("<div>");
				if (CanAdd) sb.Append(EditLink(Url("addnew", "true", "meditid", null, "mviewid", null), "添加记录")).Append(" ");
				if (List_Out.StartsWith("Enable")) sb.Append("<a href=\"" + Attr(Url(Key("out"), "1")) + "\">导出" + (List_Out.ToLower().IndexOf("word") >= 0 ? "Word" : "Excel") + "文件</a>");
				sb.Append("</div>");
			}
			if (Page_Pos == 0 || Page_Pos == 2) sb.Append(Pager(page, pages, rows.Count));
			if (grid) sb.Append("<form method=post action=\"" + Attr(Page.Request.RawUrl) + "\">");
			if (List_SettledTitle != "") sb.Append("<div style=\"height:" + List_SettledTitle + ";overflow:auto\">");
			sb.Append("<table " + sty[0] + ">");

			if (List_Templ_Title != "") sb.Append(List_Templ_Title);
			else if (List_ShowTableTitle && List_Templ_Tr1 == "") sb.Append(Header(dt, cols, sty[1], numType, num[7]));

			bool buttons = (CanEdit || CanDel) && !grid;
			string[] auth = Slots(List_RowEditAuth, 2);
			Dictionary<int, string[]> grids = ParseFormat(DataGrid_FieldFormat);
			string[] dbl = List_DBClick.Split(new string[] { "@@" }, StringSplitOptions.None);
			StringBuilder tr = new StringBuilder();
			for (int i = first; i < last; i++)
			{
				DataRow row = rows[i];
				string key = Text(row[0]);
				int no = i + 1;
				if (List_Templ_Tr1 != "")
				{
					string t = ((i - first) % 2 == 0 || List_Templ_Tr2 == "" ? List_Templ_Tr1 : List_Templ_Tr2).Replace("@@no@@", no.ToString());
					for (int c = dt.Columns.Count - 1; c >= 0; c--) t = t.Replace("@@fieldvalue" + c + "@@", Cell(fmts, cur, row, c, key));
					if (List_Templ_Col > 1)
					{
						int a = t.IndexOf('>'), b = t.LastIndexOf("</tr>", StringComparison.OrdinalIgnoreCase);
						tr.Append(a >= 0 && b > a ? t.Substring(a + 1, b - a - 1) : t);
						if ((i - first + 1) % List_Templ_Col == 0 || i == last - 1) { sb.Append("<tr>" + tr + "</tr>"); tr.Length = 0; }
					}
					else sb.Append(t);
					continue;
				}
				string showUrl = List_mf_url != "" ? List_mf_url + "Mviewid=" + HttpUtility.UrlEncode(key, Page.Request.ContentEncoding) : CanShow ? Url("mviewid", key) : "";
				string editUrl = Url("meditid", key, "addnew", null, "mviewid", null);
				string delUrl = Url(Key("del"), key);
				bool rowAuth = auth[0] == "" || ValueOf(row, auth[0], -1).Trim() == auth[1];
				string rowButtons = "";
				if (buttons && rowAuth)
					rowButtons = "<td nowrap>" + (CanEdit ? EditLink(editUrl, "编辑") + " " : "") + (CanDel ? "<a href=\"" + Attr(delUrl) + "\" onclick=\"return confirm('确定删除吗?');\">删除</a>" : "") + "</td>";
				else if (buttons) rowButtons = "<td>&nbsp;</td>";

				sb.Append("<tr " + ((i - first) % 2 == 0 ? sty[2] : sty[3]));
				if (mouse[0] != "") sb.Append(" onmouseover=\"this.style.backgroundColor='" + mouse[0] + "'\" onmouseout=\"this.style.backgroundColor='" + mouse[1] + "'\"");
				if (mouse[2] != "") sb.Append(" onclick=\"this.style.backgroundColor='" + mouse[2] + "'\"");
				if (List_DBClick == "show" && showUrl != "") sb.Append(" ondblclick=\"location.href='" + Attr(showUrl) + "'\"");
				else if (List_DBClick == "edit" && CanEdit) sb.Append(" ondblclick=\"location.href='" + Attr(editUrl) + "'\"");
				else if (dbl.Length == 2) sb.Append(" ondblclick=\"" + dbl[0] + "('" + Attr(Js(ValueOf(row, dbl[1], 0))) + "')\"");
				if (Menu_Enable) sb.Append(" oncontextmenu=\"return dtablemenu(event,'" + Attr(showUrl) + "','" + (CanEdit && rowAuth ? Attr(editUrl) : "") + "','" + (CanDel && rowAuth ? Attr(delUrl) : "") + "')\"");
				sb.Append(">");
				if (List_BtnPos == 1) sb.Append(rowButtons);
				if (numType == "number") sb.Append("<td>" + no + "</td>");
				else if (numType == "html") sb.Append("<td>" + num[1].Replace("$", no.ToString()) + "</td>");
				else if (numType == "radio") sb.Append("<td><input type=radio name=\"" + Key("radio") + "\" value=\"" + Attr(key) + "\"></td>");
				else if (numType == "checkbox") sb.Append("<td><input type=checkbox name=\"" + Key("check") + "\" value=\"" + Attr(num[2] != "" ? ValueOf(row, num[2], 0) : key) + "\"></td>");
				else if (numType == "condition") sb.Append("<td>" + (Test(ValueOf(row, num[2], 0), num[3], num[4]) ? num[5] : num[6]) + "</td>");
				bool linked = false;
				for (int k = 0; k < cols.Count; k++)
				{
					int c = cols[k];
					string cell = grid && Editable(grids, c) ? GridInput(i - first, c, row[c], grids.ContainsKey(c) ? grids[c] : null) : Cell(fmts, cur, row, c, key);
					if (!linked && showUrl != "" && !grid && cell != "" && cell.IndexOf("<a ") < 0) { cell = "<a href=\"" + Attr(showUrl) + "\">" + cell + "</a>"; linked = true; }	//详细显示的链接在第一个没有链接的列
					if (k == 0 && List_Child != "") cell = "<a href=\"javascript:dtablechild('" + Key("c" + i) + "')\">+</a> " + cell;
					if (k == 0 && grid) cell += "<input type=hidden name=\"" + Key("gk" + (i - first)) + "\" value=\"" + Attr(key) + "\">";
					sb.Append("<td " + (fmts.ContainsKey(c) ? fmts[c][1] : "") + ">" + cell + "</td>");
				}
				if (List_BtnPos != 1) sb.Append(rowButtons);
				sb.Append("</tr>");
				if (List_Child != "") sb.Append("<tr id=\"" + Key("c" + i) + "\" style=\"display:none\"><td colspan=" + (cols.Count + 2) + ">" + ChildTable(key, sty[0]) + "</td></tr>");
			}
			if (tr.Length > 0) sb.Append("<tr>" + tr + "</tr>");

			//合计行
			bool sum = false;
			foreach (string[] f in fmts.Values) if (f[2] == "autosum") sum = true;
			if (sum)
			{
				sb.Append("<tr " + sty[1] + ">" + (List_BtnPos == 1 && buttons ? "<td></td>" : "") + (numType != "" && numType != "none" ? "<td></td>" : ""));
				for (int k = 0; k < cols.Count; k++)
				{
					string[] f;
					string cell = k == 0 ? "合计" : "";
					if (fmts.TryGetValue(cols[k], out f) && f[2] == "autosum")
					{
						decimal total = 0;
						foreach (DataRow r in rows) if (!(r[cols[k]] is DBNull)) total += Convert.ToDecimal(r[cols[k]]);
						cell = f[3] + total.ToString("N2");
					}
					sb.Append("<td>" + cell + "</td>");
				}
				sb.Append("</tr>");
			}
			sb.Append("</table>");
			if (List_SettledTitle != "") sb.Append("</div>");
			if (grid) sb.Append("<input type=submit name=\"" + Key("gridsave") + "\" value=\"保存修改\"></form>");
			if (Page_Pos == 1 || Page_Pos == 2) sb.Append(Pager(page, pages, rows.Count));
			sb.Append(List_Templ_Bottom).Append(Scripts(numType));
			output.Write(sb.ToString());
		}

		//标题行，List_DoubleTitle为两层标题
		private string Header(DataTable dt, List<int> cols, string style, string numType, string numTitle)
		{
			List<int[]> groups = new List<int[]>();
			List<string> captions = new List<string>();
			foreach (string g in List_DoubleTitle.Split('^'))
			{
				List<int> members = new List<int>();
				foreach (string s in g.Split('|'))
					if (s.StartsWith("@")) captions.Add(s.Substring(1));
					else if (s.Trim() != "") members.Add(ToInt(s, -1));
				if (members.Count > 0) { groups.Add(members.ToArray()); if (captions.Count < groups.Count) captions.Add(""); }
			}
			string span = groups.Count > 0 ? " rowspan=2" : "";
			StringBuilder h = new StringBuilder("<thead><tr " + style + (List_SettledTitle != "" ? " style='position:sticky;top:0;background:#FFFFFF'" : "") + ">");
			StringBuilder h2 = new StringBuilder();
			string buttons = (CanEdit || CanDel) && List_StyNum != 22 ? "<td" + span + ">操作</td>" : "";
			if (List_BtnPos == 1) h.Append(buttons);
			if (numType != "" && numType != "none") h.Append("<td" + span + ">" + (numType == "checkbox" && numTitle != "" ? numTitle : "&nbsp;") + "</td>");
			foreach (int c in cols)
			{
				string name = dt.Columns[c].ColumnName;
				if (List_EnableSort)
				{
					bool desc = Q(Key("sort")) == c.ToString() && Q(Key("desc")) != "1";
					name = "<a href=\"" + Attr(Url(Key("sort"), c.ToString(), Key("desc"), desc ? "1" : null, Key("page"), null)) + "\">" + name + "</a>";
				}
				int g = groups.FindIndex(m => Array.IndexOf(m, c) >= 0);
				if (g < 0) h.Append("<td" + span + ">" + name + "</td>");
				else
				{
					if (cols.Find(x => Array.IndexOf(groups[g], x) >= 0) == c)
						h.Append("<td align=center colspan=" + cols.FindAll(x => Array.IndexOf(groups[g], x) >= 0).Count + ">" + captions[g] + "</td>");
					h2.Append("<td>" + name + "</td>");
				}
			}
			if (List_BtnPos != 1) h.Append(buttons);
			h.Append("</tr>");
			if (h2.Length > 0) h.Append("<tr " + style + ">" + h2 + "</tr>");
			return h.Append("</thead>").ToString();
		}

		//子表：List_Child为 SQL(以where后的字段结束)|子表链接地址|打开方式，条件补上 =主键
		private string ChildTable(string key, string tableStyle)
		{
			string[] s = Slots(List_Child, 3);
			DataTable dt = Query(s[0] + "=@key", "@key", key);
			Dictionary<int, string[]> clicks = new Dictionary<int, string[]>();
			foreach (string e in List_Child_Click.Split('^'))
			{
				string[] c = Slots(e, 4);
				if (ToInt(c[0], -1) >= 0) clicks[ToInt(c[0], -1)] = c;
			}
			StringBuilder sb = new StringBuilder("<table " + tableStyle + " width='100%'><tr>");
			for (int c = 1; c < dt.Columns.Count; c++) sb.Append("<td>" + dt.Columns[c].ColumnName + "</td>");
			sb.Append("</tr>");
			foreach (DataRow row in dt.Rows)
			{
				sb.Append("<tr>");
				for (int c = 1; c < dt.Columns.Count; c++)
				{
					string cell = Text(row[c]);
					string[] click;
					if (clicks.TryGetValue(c, out click))
						cell = "<a href=\"javascript:" + click[2] + "('" + Attr(Js(ValueOf(row, click[1], c))) + "')\" title=\"" + Attr(click[3]) + "\">" + cell + "</a>";
					else if (c == 1 && s[1].Trim() != "")
						cell = "<a href=\"" + Attr(s[1].Trim() + Text(row[0])) + "\"" + Target(s[2].Trim()) + ">" + cell + "</a>";
					sb.Append("<td>" + cell + "</td>");
				}
				sb.Append("</tr>");
			}
			return sb.Append("</table>").ToString();
		}

		//分页: Page_ViewMode 0为页码(前后翻十页)，1为下拉选择，2为首页前页后页末页，3再加转到第几页
		private string Pager(int page, int pages, int count)
		{
			string f = Page_Html_F != "" ? Page_Html_F : "|&lt;", e = Page_Html_E != "" ? Page_Html_E : "&gt;|";
			string p = Page_Html_P != "" ? Page_Html_P : "&lt;&lt;", n = Page_Html_N != "" ? Page_Html_N : "&gt;&gt;";
			StringBuilder sb = new StringBuilder("<div" + (Page_Align != "" ? " align=" + Page_Align : "") + ">共" + count + "条记录 第" + page + "/" + pages + "页 ");
			if (Page_ViewMode == 1)
			{
				sb.Append("<select onchange=\"location.href=this.value\">");
				for (int i = 1; i <= pages; i++) sb.Append("<option value=\"" + Attr(PageUrl(i)) + "\"" + (i == page ? " selected" : "") + ">第" + i + "页</option>");
				return sb.Append("</select></div>").ToString();
			}
			sb.Append(PageLink(f, 1, page)).Append(" ");
			if (Page_ViewMode >= 2)
			{
				sb.Append(PageLink(p, Math.Max(1, page - 1), page) + " " + PageLink(n, Math.Min(pages, page + 1), page) + " ");
			}
			else
			{
				int from = Fydh_ShowAll ? 1 : (page - 1) / 10 * 10 + 1, to = Fydh_ShowAll ? pages : Math.Min(pages, from + 9);
				if (from > 1) sb.Append(PageLink(p, from - 1, page) + " ");
				for (int i = from; i <= to; i++) sb.Append(i == page ? "<b>" + i + "</b> " : PageLink(i.ToString(), i, page) + " ");
				if (to < pages) sb.Append(PageLink(n, to + 1, page) + " ");
			}
			sb.Append(PageLink(e, pages, page));
			if (Page_ViewMode == 3)
				sb.Append(" 转到第<input size=3 onkeydown=\"if(event.keyCode==13)location.href='" + Attr(Url(Key("page"), "n")) + "'.replace('" + Key("page") + "=n','" + Key("page") + "='+this.value)\">页");
			return sb.Append("</div>").ToString();
		}

		private string PageUrl(int i) { return Url(Key("page"), i.ToString()); }
		private string PageLink(string text, int i, int page) { return i == page ? text : "<a href=\"" + Attr(PageUrl(i)) + "\">" + text + "</a>"; }

		//查询表单: 1自动模式，2高级模式，3和4是隐藏的自动和高级模式，由showdtablesearchlay()显示
		private string SearchForm()
		{
			List<string[]> items = SearchItems();
			if (Search_Mode <= 0 || Search_Mode > 4 || items.Count == 0) return "";
			StringBuilder sb = new StringBuilder("<div id=\"dtablesearchlay\"" + (Search_Mode >= 3 ? " style=\"display:none\"" : "") + "><form method=get action=\"" + Attr(Page.Request.Path) + "\">");
			List<string> own = new List<string> { Key("page"), Key("sf"), Key("sk") };
			foreach (string[] item in items) own.Add(item[0]);
			foreach (string k in Page.Request.QueryString.AllKeys)
				if (k != null && !own.Contains(k)) sb.Append("<input type=hidden name=\"" + Attr(k) + "\" value=\"" + Attr(Q(k)) + "\">");
			if (Search_Mode == 2 || Search_Mode == 4)
			{
				sb.Append("<select name=\"" + Key("sf") + "\">");
				for (int i = 0; i < items.Count; i++) sb.Append("<option value=" + i + (Q(Key("sf")) == i.ToString() ? " selected" : "") + ">" + items[i][3] + "</option>");
				sb.Append("</select> <input name=\"" + Key("sk") + "\" value=\"" + Attr(Q(Key("sk"))) + "\"> ");
			}
			else
				foreach (string[] item in items)
				{
					string v = Q(item[0]) ?? "";
					sb.Append(item[3] + ":");
					if (item[2] == "boolean")
						sb.Append("<select name=\"" + Attr(item[0]) + "\"><option value=\"\">全部</option><option" + (v == item[5] ? " selected" : "") + ">" + item[5] + "</option><option" + (v == item[6] ? " selected" : "") + ">" + item[6] + "</option></select> ");
					else if (item[2] == "string" && item[5].Trim() != "")
						sb.Append("<select name=\"" + Attr(item[0]) + "\"><option value=\"\">" + item[6] + "</option>" + Options(item[5], v) + "</select> ");
					else
						sb.Append("<input name=\"" + Attr(item[0]) + "\" value=\"" + Attr(v) + "\" size=12" + (item[2] == "time" ? " title=\"2006-01-02\"" : "") + "> ");
				}
			return sb.Append("<input type=submit value=\"查询\"></form></div>").ToString();
		}

		//下拉选项：SQL的第一列为值，第二列为显示
		private string Options(string sql, string selected)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow r in Query(sql).Rows)
			{
				string v = Text(r[0]);
				sb.Append("<option value=\"" + Attr(v) + "\"" + (v == selected ? " selected" : "") + ">" + HttpUtility.HtmlEncode(Text(r[r.Table.Columns.Count > 1 ? 1 : 0])) + "</option>");
			}
			return sb.ToString();
		}

		private string EditLink(string url, string text)
		{
			if (Edit_OpenNewWindow == "") return "<a href=\"" + Attr(url) + "\">" + text + "</a>";
			string[] w = Slots(Edit_OpenNewWindow, 3);
			return "<a href=\"" + Attr(url) + "\" onclick=\"window.open(this.href,'dtableedit','width=" + w[0].Replace("px", "") + ",height=" + w[1].Replace("px", "") + ",scrollbars=" + w[2] + ",resizable=" + w[2] + "');return false;\">" + text + "</a>";
		}

		//页面调用的脚本
		private string Scripts(string numType)
		{
			StringBuilder sb = new StringBuilder("<script language=javascript>");
			if (numType == "radio")
				sb.Append("function testradio(){var r=document.getElementsByName('" + Key("radio") + "');for(var i=0;i<r.length;i++)if(r[i].checked){alert(r[i].value);return r[i].value;}alert('没有选择');return '';}");
			if (numType == "checkbox")
				sb.Append("function Dcheckclick(){var r=document.getElementsByName('" + Key("check") + "'),v=[];for(var i=0;i<r.length;i++)if(r[i].checked)v.push(r[i].value);alert(v.join(','));return v.join(',');}");
			if (List_Child != "")
				sb.Append("function dtablechild(id){var r=document.getElementById(id);r.style.display=r.style.display=='none'?'':'none';}");
			if (Search_Mode >= 3)
				sb.Append("function showdtablesearchlay(){document.getElementById('dtablesearchlay').style.display='';}");
			if (Menu_Enable)
				sb.Append("function dtablemenu(e,s,m,d){var x=document.getElementById('dtablemenu');x.innerHTML=(s?'<a href=\"'+s+'\">查看</a><br>':'')+(m?'<a href=\"'+m+'\">编辑</a><br>':'')+(d?'<a href=\"'+d+'\" onclick=\"return confirm(\\'确定删除吗?\\')\">删除</a>':'');"
					+ "if(!x.innerHTML)return true;x.style.left=e.pageX+'px';x.style.top=e.pageY+'px';x.style.display='';document.onclick=function(){x.style.display='none';};return false;}");
			sb.Append("</script>");
			if (Menu_Enable) sb.Append("<div id=dtablemenu style=\"position:absolute;display:none;background:#FFFFFF;border:1px solid #999999;padding:4px\"></div>");
			return sb.ToString();
		}

		//导出: List_Out为 Enable|类型(ms-excel或word)|saveas|文件名|all(全部记录，否则为当前页)
		private void Export()
		{
			string[] o = Slots(List_Out, 5);
			DataTable dt;
			List<DataRow> rows = ListRows(out dt);
			int size = Page_Size > 0 ? Page_Size : 10;
			int first = o[4] == "all" ? 0 : (Math.Max(ToInt(Q(Key("page")), 1), 1) - 1) * size;
			int last = o[4] == "all" ? rows.Count : Math.Min(rows.Count, first + size);
			HashSet<int> cur;
			Dictionary<int, string[]> fmts = ListFormats(out cur);
			List<int> cols = Shown(dt, fmts);
			HttpResponse r = Page.Response;
			StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=" + r.ContentEncoding.WebName + "\"></head><body><table border=1><tr>");
			foreach (int c in cols) sb.Append("<td>" + dt.Columns[c].ColumnName + "</td>");
			sb.Append("</tr>");
			for (int i = first; i < last; i++)
			{
				sb.Append("<tr>");
				foreach (int c in cols) sb.Append("<td>" + HttpUtility.HtmlEncode(Text(rows[i][c])) + "</td>");
				sb.Append("</tr>");
			}
			r.Clear();
			r.ContentType = o[1].ToLower().IndexOf("word") >= 0 ? "application/msword" : "application/vnd.ms-excel";
			r.AppendHeader("Content-Disposition", (o[2] == "saveas" ? "attachment" : "inline") + ";filename=" + Uri.EscapeDataString(o[3]));
			r.Write(sb.Append("</table></body></html>").ToString());
			r.End();
		}

		//////////////////// 表格内编辑(List_StyNum=22) ////////////////////
		//可编辑的列: DataGrid_FieldFormat中的列和DataGrid_FirstCol到DataGrid_LastCol的列
		private bool Editable(Dictionary<int, string[]> grids, int c)
		{
			return c > 0 && (grids.ContainsKey(c) || (c >= DataGrid_FirstCol && c <= DataGrid_LastCol));
		}

		private string GridInput(int r, int c, object v, string[] f)
		{
			string name = Key("g" + r + "_" + c), s = Text(v);
			switch (f == null ? "" : f[1])
			{
				case "datetime":
					return "<input name=\"" + name + "\" value=\"" + (v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd") : Attr(s)) + "\" size=10>";
				case "numeric":
					return f[6] + "<input name=\"" + name + "\" value=\"" + Attr(v is decimal ? Math.Round((decimal)v, ToInt(f[5], 2)).ToString() : s) + "\" size=8>";
				case "select":
					return f[3].Replace("<select", "<select name=\"" + name + "\"").Replace(">" + s + "</option>", " selected>" + s + "</option>");
				case "checkbox":
					return "<input type=checkbox name=\"" + name + "\" value=1" + (s == "1" || s.ToLower() == "true" ? " checked" : "") + ">" + f[3];
			}
			return "<input name=\"" + name + "\" value=\"" + Attr(s) + "\" size=10>";
		}

		//保存表格中的修改，字段名来自DataGrid_UpDateSqlText的select列表，与列表的列一一对应
		private void SaveGrid()
		{
			string sql = DataGrid_UpDateSqlText;
			int a = sql.ToLower().IndexOf("select") + 6, b = sql.ToLower().IndexOf(" from ");
			string[] upd = sql.Substring(a, b - a).Split(',');
			Dictionary<int, string[]> grids = ParseFormat(DataGrid_FieldFormat);
			for (int r = 0; F(Key("gk" + r)) != null; r++)
			{
				List<string> sets = new List<string>();
				List<object> args = new List<object> { "@key", F(Key("gk" + r)) };
				for (int c = 1; c < upd.Length; c++)
				{
					if (!Editable(grids, c)) continue;
					string[] f = grids.ContainsKey(c) ? grids[c] : Slots("", 12);
					string v = F(Key("g" + r + "_" + c));
					if (f[1] == "checkbox") v = v == null ? "0" : "1";
					if (v == null) continue;
					DateTime d; decimal m;
					if (f[1] == "datetime" && v != "" && (!DateTime.TryParse(v, out d) || (f[3] != "" && d < DateTime.Parse(f[3])) || (f[4] != "" && d > DateTime.Parse(f[4]))))
						msg = "第" + (r + 1) + "行的日期应在" + f[3] + "和" + f[4] + "之间";
					else if (f[1] == "numeric" && (!decimal.TryParse(v, out m) || (f[3] != "" && m < decimal.Parse(f[3])) || (f[4] != "" && m > decimal.Parse(f[4]))))
						msg = "第" + (r + 1) + "行的数值应在" + f[3] + "和" + f[4] + "之间";
					if (msg != "") return;
					sets.Add(upd[c].Trim() + "=@g" + c);
					args.Add("@g" + c);
					args.Add(v == "" && f[1] != "" ? (object)DBNull.Value : v);
				}
				if (sets.Count > 0) Exec("update " + TableName + " set " + string.Join(",", sets.ToArray()) + " where " + upd[0].Trim() + "=@key", args.ToArray());
			}
			Page.Response.Redirect(Page.Request.RawUrl);
		}
	}
}
