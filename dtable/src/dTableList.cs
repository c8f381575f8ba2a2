/*
 * Renders the record list. ListRows runs List_SQL with search conditions from the query string
 * spliced into its where clause and sorts the result with a DataView. RenderList then pages
 * through the rows, formats each cell with Cell under List_FieldFormat, and adds row buttons,
 * child tables, a totals row and the pager. SearchForm writes the GET form whose inputs ListRows
 * reads back, Header writes sortable titles on one or two levels, and Export writes the same rows
 * as an HTML table served as Excel or Word. When List_StyNum is 22 and editing is allowed, the
 * list becomes a form of GridInput cells whose posted inputs SaveGrid writes back with one update
 * per row.
 */
namespace dtable
{
	using System;
	using System.Collections;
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
			// Style numbers outside 0 to 22 fall back to style 0.
			int styleNumber = List_StyNum < 0 || List_StyNum > 22 ? 0 : List_StyNum;
			int colorIndex;
			// Styles 21 and 22 use the last color entry, and 12 to 20 reuse the colors of 2 to 10,
			// so style 15 reads entry 5.
			if (styleNumber >= 21) colorIndex = 12;
			else if (styleNumber >= 12) colorIndex = styleNumber - 10;
			else colorIndex = styleNumber;
			string[] colors = Colors[colorIndex];
			string table;
			// Style 0 is a plain bordered table; 1 to 10 paint the border color as the table
			// background behind 1-pixel cell gaps; 11 and above use a collapsed colored border,
			// with a smaller font from 21 on.
			if (styleNumber == 0) table = "border=1 cellpadding=3 cellspacing=0";
			else if (styleNumber <= 10) table = "border=0 cellpadding=3 cellspacing=1 bgcolor=" + colors[5];
			else table = "border=1 cellpadding=3 cellspacing=0 bordercolor=" + colors[5] + " style='border-collapse:collapse" + (styleNumber >= 21 ? ";font-size:12px" : "") + "'";
			string tableStyle = List_Sty_Table;
			// Each List_Sty_* setting replaces the built-in value only when it is not null, so an
			// empty string means no attributes at all.
			if (tableStyle == null) tableStyle = table;
			string titleStyle = List_Sty_Title;
			if (titleStyle == null) titleStyle = colors[0] == "" ? "" : "bgcolor=" + colors[0] + " style='color:" + colors[1] + "'";
			string row1Style = List_Sty_Row1;
			if (row1Style == null) row1Style = colors[2] == "" ? "" : "bgcolor=" + colors[2];
			string row2Style = List_Sty_Row2;
			if (row2Style == null) row2Style = colors[3] == "" ? "" : "bgcolor=" + colors[3];
			string mouseStyle = List_Sty_Mouse;
			// The mouse style is over|out|click; the built-ins set only the hover color, for
			// example "#E0E0E0||".
			if (mouseStyle == null) mouseStyle = colors[4] + "||";
			return new string[] { tableStyle, titleStyle, row1Style, row2Style, mouseStyle };
		}

		//查询项: 输入名,字段,类型,标题,比较符,参数1,参数2
		private ArrayList SearchItems()
		{
			ArrayList items = new ArrayList();
			foreach (string entry in Search.Split('^'))
			{
				string[] parts = Slots(entry, 5);
				// The input name carries both column and type: "price_dtableint" gives column
				// "price" and type "int"; entries without text before "_dtable" are dropped.
				int position = parts[0].LastIndexOf("_dtable");
				if (position > 0) items.Add(new string[] { parts[0], parts[0].Substring(0, position), parts[0].Substring(position + 7), parts[1], parts[2].Trim().ToLower(), parts[3], parts[4] });
			}
			return items;
		}

		private static string Condition(string[] item, string value, string parameterName, ArrayList args)
		{
			// An empty comparison operator means equality.
			string col = item[1], op = item[4] == "" ? "=" : item[4];
			if (item[2] == "boolean")
			{
				// Boolean searches post the label text, which is mapped to 1 or 0 through
				// parameters 1 and 2 of the item.
				if (value == item[5]) value = "1";
				else if (value == item[6]) value = "0";
			}
			args.Add(parameterName);
			// A like search on a string is a contains search: "ab" is passed as "%ab%".
			args.Add(item[2] == "string" && op == "like" ? "%" + value + "%" : value);
			// An equality search on a time column compares only the date part, so any time on the
			// given day matches.
			if (item[2] == "time" && op == "=") return "cast(" + col + " as date)=" + parameterName;
			return col + " " + op + " " + parameterName;
		}

		//在List_SQL的where中加入条件，没有where时加在group by或order by之前
		private static string AddWhere(string sql, string cond)
		{
			// Quoted strings and bracketed names are skipped and parenthesis depth is tracked, so
			// only the outer query's first where and first group by or order by are found.
			int depth = 0, where = -1, end = -1;
			for (int i = 0; i < sql.Length; i++)
			{
				char character = sql[i];
				// An unclosed quote or bracket ends the scan.
				if (character == '\'' || character == '[') { i = sql.IndexOf(character == '[' ? ']' : '\'', i + 1); if (i < 0) break; }
				else if (character == '(') depth++;
				else if (character == ')') depth--;
				else if (depth == 0 && (i == 0 || !char.IsLetterOrDigit(sql[i - 1])))
				{
					if (where < 0 && Word(sql, i, "where")) where = i;
					else if (end < 0 && (Word(sql, i, "group") || Word(sql, i, "order"))) end = i;
				}
			}
			if (end < 0) end = sql.Length;
			// Without a where, the condition goes before group by or order by, or at the end of
			// the SQL.
			if (where < 0) return sql.Substring(0, end) + " where " + cond + " " + sql.Substring(end);
			// With a where, both parts are parenthesised: "select * from t where a=1 order by b"
			// becomes "select * from t where (x=@dts0) and ( a=1 ) order by b".
			return sql.Substring(0, where + 5) + " (" + cond + ") and (" + sql.Substring(where + 5, end - where - 5) + ") " + sql.Substring(end);
		}

		private static bool Word(string s, int i, string word)
		{
			// Case-insensitive match that must be followed by the end of the string or a non-word
			// character; the caller checks the character before, so "whereas" is not a keyword.
			return string.Compare(s, i, word, 0, word.Length, true) == 0 && (i + word.Length >= s.Length || !char.IsLetterOrDigit(s[i + word.Length]));
		}

		//列表的数据，加入查询条件，按排序参数排序
		private ArrayList ListRows(out DataTable dt)
		{
			ArrayList conds = new ArrayList();
			ArrayList args = new ArrayList();
			ArrayList items = SearchItems();
			if (Search_Mode == 2 || Search_Mode == 4)
			{
				// Modes 2 and 4 search one field: the sf value picks the search item by index and
				// sk holds the keyword.
				int fieldIndex = ToInt(QueryStringValue(ParameterName("sf")), -1);
				string keyword = QueryStringValue(ParameterName("sk"));
				if (fieldIndex >= 0 && fieldIndex < items.Count && keyword != null && keyword != "") conds.Add(Condition((string[])items[fieldIndex], keyword, "@dts0", args));
			}
			else if (Search_Mode > 0)
				for (int i = 0; i < items.Count; i++)
				{
					string[] item = (string[])items[i];
					string value = QueryStringValue(item[0]);
					if (value != null && value != "") conds.Add(Condition(item, value, "@dts" + i, args));
				}
			dt = Query(conds.Count > 0 ? AddWhere(List_SQL, string.Join(" and ", (string[])conds.ToArray(typeof(string)))) : List_SQL, args.ToArray());
			DataView view = dt.DefaultView;
			int sort = ToInt(QueryStringValue(ParameterName("sort")), -1);
			// The sort column is an index into the result; it is ignored when sorting is off or
			// the index is out of range, and desc=1 reverses the order.
			if (List_EnableSort && sort >= 0 && sort < dt.Columns.Count)
				view.Sort = "[" + dt.Columns[sort].ColumnName.Replace("]", "\\]") + "]" + (QueryStringValue(ParameterName("desc")) == "1" ? " DESC" : "");
			ArrayList rows = new ArrayList();
			// Rows are copied in view order, so paging, totals and export all follow the chosen
			// sort.
			foreach (DataRowView rowView in view) rows.Add(rowView.Row);
			return rows;
		}

		//列表的字段格式，旧属性List_AutoSum_No和List_FormatCur_No/str也折合在内
		private Hashtable ListFormats(out Hashtable currencyColumns)
		{
			Hashtable fmts = ParseFormat(List_FieldFormat);
			currencyColumns = new Hashtable();
			// List_FormatCur_No lists currency column numbers separated by '|'.
			foreach (string number in List_FormatCur_No.Split('|'))
				if (number.Trim() != "") currencyColumns[ToInt(number, -1)] = true;
			// The autosum column gets a built-in format that replaces any List_FieldFormat entry
			// for that column: slot 2 reads autosum, and slot 3 holds the currency prefix when
			// that column is also a currency column.
			if (List_AutoSum_No >= 0)
				fmts[List_AutoSum_No] = Slots(List_AutoSum_No + "||autosum|" + (currencyColumns.ContainsKey(List_AutoSum_No) ? List_FormatCur_str : ""), 12);
			return fmts;
		}

		//显示的字段：第0列是主键，不显示；hiddenfield不显示
		private static ArrayList Shown(DataTable dt, Hashtable fmts)
		{
			ArrayList cols = new ArrayList();
			for (int c = 1; c < dt.Columns.Count; c++)
				if (!fmts.ContainsKey(c) || ((string[])fmts[c])[2] != "hiddenfield") cols.Add(c);
			return cols;
		}

		//字段的显示值，用于列表和详细显示
		private string Cell(Hashtable fmts, Hashtable currencyColumns, DataRow row, int c, string key)
		{
			object value = row[c];
			string text = Text(value);
			string[] format;
			// Currency values get the prefix and two decimals with group separators, so 1234.5
			// shows as prefix plus "1,234.50" under an invariant-style culture.
			if (currencyColumns.ContainsKey(c) && !(value is DBNull)) text = List_FormatCur_str + Convert.ToDecimal(value).ToString("N2");
			// An unformatted binary column is shown through an image URL back to this page that
			// carries the column name and the row key.
			if (value is byte[] && !fmts.ContainsKey(c)) return "<img src=\"" + AttributeValue(Url(ParameterName("img"), row.Table.Columns[c].ColumnName, ParameterName("key"), key)) + "\">";	//没有格式的二进制字段显示为图片
			if (!fmts.ContainsKey(c)) return text;
			format = (string[])fmts[c];
			switch (format[2].Trim())
			{
				case "boolean":
					if (value is DBNull) return "";
					// Labels come either from "yes@@no" in slot 3 or from slots 3 and 4.
					string[] labels = format[3].Contains("@@") ? format[3].Split(new string[] { "@@" }, StringSplitOptions.None) : new string[] { format[3], format[4] };
					return text == "1" || text.ToLower() == "true" ? labels[0] : labels[1];
				case "urlimage":
					if (text == "") return "";
					// Slot 3 is the image folder, slot 6 holds extra img attributes, and a
					// non-empty slot 4 wraps the image in a link to that folder using the target
					// in slot 5.
					string image = "<img src=\"" + AttributeValue(Folder(format[3]) + text) + "\" " + format[6] + " border=0>";
					return format[4] == "" ? image : "<a href=\"" + AttributeValue(Folder(format[4]) + text) + "\"" + Target(format[5]) + ">" + image + "</a>";
				case "imagefield":
					if (value is DBNull) return "";
					// Slot 3 names the binary column to serve and slot 4 holds img attributes.
					return "<img src=\"" + AttributeValue(Url(ParameterName("img"), format[3], ParameterName("key"), key)) + "\" " + format[4] + ">";
				case "linkfield":
					// The link is slot 3 followed by the value of the column numbered in slot 4
					// (this column when blank), with slot 5 as the target and slot 6 as the title.
					return "<a href=\"" + AttributeValue(format[3] + ValueOf(row, format[4], c)) + "\"" + Target(format[5]) + (format[6] != "" ? " title=\"" + AttributeValue(format[6]) + "\"" : "") + ">" + text + "</a>";
				case "clickfield":
					// Calls the page script function named in slot 3 with a column value; slot 5
					// replaces the link text when set.
					return "<a href=\"javascript:" + format[3] + "('" + AttributeValue(ScriptString(ValueOf(row, format[4], c))) + "')\">" + (format[5] != "" ? format[5] : text) + "</a>";
				case "custom":
					// Slot 3 is a composite format string, such as "{0:yyyy-MM-dd}".
					return value is DBNull ? "" : string.Format(format[3], value);
				case "condition":
					// Chooses slot 5 or slot 6 by Test, and @@ in the chosen text is replaced by
					// the value.
					return (Test(text, format[3], format[4]) ? format[5] : format[6]).Replace("@@", text);
				case "insertstring":
					return format[3] + text + format[4];
				case "text":
					int max = ToInt(format[3], 0);
					// A positive limit in slot 3 cuts long text: with 5, "abcdefgh" shows as
					// "abcde...", while the full value or the column in slot 4 goes into the
					// tooltip.
					string shortText = max > 0 && text.Length > max ? text.Substring(0, max) + "..." : text;
					return "<span title=\"" + AttributeValue(ValueOf(row, format[4], c)) + "\">" + shortText + "</span>";
			}
			// Kinds not handled above, such as autosum, show the plain text.
			return text;
		}

		private static string ValueOf(DataRow row, string index, int def)
		{
			// The column number is read with ToInt, using def as the fallback; an out-of-range
			// number gives an empty string.
			int i = ToInt(index, def);
			return i >= 0 && i < row.Table.Columns.Count ? Text(row[i]) : "";
		}

		private static string Target(string target)
		{
			// Accepts either a bare name, "_blank" giving " target=_blank", or a full "target=..."
			// attribute.
			if (target == "") return "";
			if (target.StartsWith("target=")) return " " + target;
			return " target=" + target;
		}

		//条件: spec为 值@@类型(int,string,boolean)，op为比较符
		private static bool Test(string value, string spec, string op)
		{
			// The appended "@@string" makes string the default type: "5" compares as a string, and
			// "5@@int" as a number.
			string[] parts = (spec + "@@string").Split(new string[] { "@@" }, StringSplitOptions.None);
			string type = parts[1].ToLower();
			op = op.Trim().ToLower();
			int comparison;
			if (type == "int" || type == "numeric")
			{
				decimal left, right;
				// A numeric test is false whenever either side does not parse as a decimal.
				if (!decimal.TryParse(value, out left) || !decimal.TryParse(parts[0], out right)) return false;
				comparison = left.CompareTo(right);
			}
			else if (type == "boolean")
				comparison = (value == "1" || value.ToLower() == "true") == (parts[0] == "1" || parts[0].ToLower() == "true") ? 0 : 1;
			else if (op == "like") return value.IndexOf(parts[0]) >= 0;
			else comparison = string.CompareOrdinal(value, parts[0]);
			switch (op)
			{
				case "=": case "like": return comparison == 0;
				case "<>": case "!=": return comparison != 0;
				case ">": return comparison > 0;
				case ">=": return comparison >= 0;
				case "<": return comparison < 0;
				case "<=": return comparison <= 0;
			}
			// An unknown operator always makes the test false.
			return false;
		}

		private void RenderList(HtmlTextWriter output)
		{
			DataTable dt;
			ArrayList rows;
			try { rows = ListRows(out dt); }
			catch (Exception ex)
			{
				// Query errors are shown under the search form so the user can change the search
				// and try again.
				output.Write(SearchForm() + "<div style='color:red'>" + HttpUtility.HtmlEncode(ex.Message) + "</div>");
				return;
			}
			Hashtable currencyColumns;
			Hashtable fmts = ListFormats(out currencyColumns);
			ArrayList cols = Shown(dt, fmts);
			string[] sty = ListStyle();
			string[] mouse = Slots(sty[4], 3);
			// List_NumCol gives the kind of the leading column in slot 0 (number when blank, none
			// to hide it), plus its settings.
			string[] num = Slots(List_NumCol, 8);
			string numType = num[0].Trim() != "" ? num[0].Trim() : "number";	//默认显示序号，none为不显示
			// Style 22 turns the list into an editable grid, but only for users who can edit.
			bool grid = List_StyNum == 22 && CanEdit;
			int size = Page_Size > 0 ? Page_Size : 10;
			// Paging example: 23 rows at 10 per page give 3 pages; a page value of 5 is clamped to
			// 3, which shows rows 20 to 22.
			int pages = Math.Max(1, (rows.Count + size - 1) / size);
			int page = Math.Min(Math.Max(ToInt(QueryStringValue(ParameterName("page")), 1), 1), pages);
			int first = (page - 1) * size, last = Math.Min(rows.Count, first + size);
			StringBuilder sb = new StringBuilder();

			sb.Append(SearchForm()).Append(List_Templ_Top);
			if (CanAdd || List_Out.StartsWith("Enable"))
			{
				sb.Append("<div>");
				if (CanAdd) sb.Append(EditLink(Url("addnew", "true", "meditid", null, "mviewid", null), "添加记录")).Append(" ");
				// The export link text says Word when List_Out mentions word, and Excel otherwise.
				if (List_Out.StartsWith("Enable")) sb.Append("<a href=\"" + AttributeValue(Url(ParameterName("out"), "1")) + "\">导出" + (List_Out.ToLower().IndexOf("word") >= 0 ? "Word" : "Excel") + "文件</a>");
				sb.Append("</div>");
			}
			// Page_Pos 0 puts the pager above the table, 1 below it, and 2 in both places.
			if (Page_Pos == 0 || Page_Pos == 2) sb.Append(Pager(page, pages, rows.Count));
			if (grid) sb.Append("<form method=post action=\"" + AttributeValue(Page.Request.RawUrl) + "\">");
			// List_SettledTitle is the height of a scrolling box; Header makes its title row
			// sticky within it.
			if (List_SettledTitle != "") sb.Append("<div style=\"height:" + List_SettledTitle + ";overflow:auto\">");
			sb.Append("<table " + sty[0] + ">");

			if (List_Templ_Title != "") sb.Append(List_Templ_Title);
			else if (List_ShowTableTitle && List_Templ_Tr1 == "") sb.Append(Header(dt, cols, sty[1], numType, num[7]));

			// Row buttons are not shown in grid mode, where the whole list is one form.
			bool buttons = (CanEdit || CanDel) && !grid;
			// List_RowEditAuth is column|value; edit and delete appear only on rows whose column,
			// trimmed, equals the value, and a blank column allows all rows.
			string[] auth = Slots(List_RowEditAuth, 2);
			Hashtable grids = ParseFormat(DataGrid_FieldFormat);
			string[] doubleClick = List_DBClick.Split(new string[] { "@@" }, StringSplitOptions.None);
			StringBuilder templateCells = new StringBuilder();
			for (int i = first; i < last; i++)
			{
				DataRow row = (DataRow)rows[i];
				// Column 0 is always taken as the record key.
				string key = Text(row[0]);
				// Numbering continues across pages, so page 2 of 10 starts at 11.
				int no = i + 1;
				if (List_Templ_Tr1 != "")
				{
					// Templates alternate between Tr1 and Tr2 by position on the page, and any
					// column can be placed in them, including the key and hidden ones.
					string template = ((i - first) % 2 == 0 || List_Templ_Tr2 == "" ? List_Templ_Tr1 : List_Templ_Tr2).Replace("@@no@@", no.ToString());
					for (int c = dt.Columns.Count - 1; c >= 0; c--) template = template.Replace("@@fieldvalue" + c + "@@", Cell(fmts, currencyColumns, row, c, key));
					if (List_Templ_Col > 1)
					{
						// With several records per row, each template's outer tr tags are stripped
						// and the cells are gathered; at 3 records per row, 7 records give rows of
						// 3, 3 and 1.
						int start = template.IndexOf('>'), end = template.LastIndexOf("</tr>", StringComparison.OrdinalIgnoreCase);
						templateCells.Append(start >= 0 && end > start ? template.Substring(start + 1, end - start - 1) : template);
						if ((i - first + 1) % List_Templ_Col == 0 || i == last - 1) { sb.Append("<tr>" + templateCells + "</tr>"); templateCells.Length = 0; }
					}
					else sb.Append(template);
					continue;
				}
				string showUrl;
				// List_mf_url gets Mviewid and the key appended directly, so it must already end
				// with "?" or "&".
				if (List_mf_url != "") showUrl = List_mf_url + "Mviewid=" + HttpUtility.UrlEncode(key, Page.Request.ContentEncoding);
				else if (CanShow) showUrl = Url("mviewid", key);
				else showUrl = "";
				string editUrl = Url("meditid", key, "addnew", null, "mviewid", null);
				string delUrl = Url(ParameterName("del"), key);
				bool rowAuth = auth[0] == "" || ValueOf(row, auth[0], -1).Trim() == auth[1];
				string rowButtons = "";
				if (buttons && rowAuth)
					rowButtons = "<td nowrap>" + (CanEdit ? EditLink(editUrl, "编辑") + " " : "") + (CanDel ? "<a href=\"" + AttributeValue(delUrl) + "\" onclick=\"return confirm('确定删除吗?');\">删除</a>" : "") + "</td>";
				else if (buttons) rowButtons = "<td>&nbsp;</td>";

				sb.Append("<tr " + ((i - first) % 2 == 0 ? sty[2] : sty[3]));
				if (mouse[0] != "") sb.Append(" onmouseover=\"this.style.backgroundColor='" + mouse[0] + "'\" onmouseout=\"this.style.backgroundColor='" + mouse[1] + "'\"");
				if (mouse[2] != "") sb.Append(" onclick=\"this.style.backgroundColor='" + mouse[2] + "'\"");
				if (List_DBClick == "show" && showUrl != "") sb.Append(" ondblclick=\"location.href='" + AttributeValue(showUrl) + "'\"");
				else if (List_DBClick == "edit" && CanEdit) sb.Append(" ondblclick=\"location.href='" + AttributeValue(editUrl) + "'\"");
				else if (doubleClick.Length == 2) sb.Append(" ondblclick=\"" + doubleClick[0] + "('" + AttributeValue(ScriptString(ValueOf(row, doubleClick[1], 0))) + "')\"");
				// An empty URL tells the menu script to leave that entry out.
				if (Menu_Enable) sb.Append(" oncontextmenu=\"return dtablemenu(event,'" + AttributeValue(showUrl) + "','" + (CanEdit && rowAuth ? AttributeValue(editUrl) : "") + "','" + (CanDel && rowAuth ? AttributeValue(delUrl) : "") + "')\"");
				sb.Append(">");
				if (List_BtnPos == 1) sb.Append(rowButtons);
				if (numType == "number") sb.Append("<td>" + no + "</td>");
				else if (numType == "html") sb.Append("<td>" + num[1].Replace("$", no.ToString()) + "</td>");
				else if (numType == "radio") sb.Append("<td><input type=radio name=\"" + ParameterName("radio") + "\" value=\"" + AttributeValue(key) + "\"></td>");
				else if (numType == "checkbox") sb.Append("<td><input type=checkbox name=\"" + ParameterName("check") + "\" value=\"" + AttributeValue(num[2] != "" ? ValueOf(row, num[2], 0) : key) + "\"></td>");
				else if (numType == "condition") sb.Append("<td>" + (Test(ValueOf(row, num[2], 0), num[3], num[4]) ? num[5] : num[6]) + "</td>");
				bool linked = false;
				for (int k = 0; k < cols.Count; k++)
				{
					int c = (int)cols[k];
					string cell;
					if (grid && Editable(grids, c)) cell = GridInput(i - first, c, row[c], grids.ContainsKey(c) ? (string[])grids[c] : null);
					else cell = Cell(fmts, currencyColumns, row, c, key);
					// Empty cells and grid mode are also skipped when placing the detail link.
					if (!linked && showUrl != "" && !grid && cell != "" && cell.IndexOf("<a ") < 0) { cell = "<a href=\"" + AttributeValue(showUrl) + "\">" + cell + "</a>"; linked = true; }	//详细显示的链接在第一个没有链接的列
					// The child row id uses the absolute row index, which is unique on the page.
					if (k == 0 && List_Child != "") cell = "<a href=\"javascript:dtablechild('" + ParameterName("c" + i) + "')\">+</a> " + cell;
					// The hidden key is numbered by position on the page, matching the g inputs
					// that SaveGrid reads until a key is missing.
					if (k == 0 && grid) cell += "<input type=hidden name=\"" + ParameterName("gk" + (i - first)) + "\" value=\"" + AttributeValue(key) + "\">";
					// Slot 1 of a column's format holds attributes for its td.
					sb.Append("<td " + (fmts.ContainsKey(c) ? ((string[])fmts[c])[1] : "") + ">" + cell + "</td>");
				}
				if (List_BtnPos != 1) sb.Append(rowButtons);
				sb.Append("</tr>");
				// The child row stays hidden until dtablechild toggles it; its colspan counts the
				// shown columns plus two more.
				if (List_Child != "") sb.Append("<tr id=\"" + ParameterName("c" + i) + "\" style=\"display:none\"><td colspan=" + (cols.Count + 2) + ">" + ChildTable(key, sty[0]) + "</td></tr>");
			}
			if (templateCells.Length > 0) sb.Append("<tr>" + templateCells + "</tr>");

			//合计行
			bool sum = false;
			foreach (string[] format in fmts.Values) if (format[2] == "autosum") sum = true;
			if (sum)
			{
				// Leading empty cells line up with the button and number columns when they are
				// shown first.
				sb.Append("<tr " + sty[1] + ">" + (List_BtnPos == 1 && buttons ? "<td></td>" : "") + (numType != "none" ? "<td></td>" : ""));
				for (int k = 0; k < cols.Count; k++)
				{
					int c = (int)cols[k];
					string cell = k == 0 ? "合计" : "";
					if (fmts.ContainsKey(c) && ((string[])fmts[c])[2] == "autosum")
					{
						string[] format = (string[])fmts[c];
						decimal total = 0;
						// Totals cover every matching row, not only the current page, and skip
						// NULLs.
						foreach (DataRow dataRow in rows) if (!(dataRow[c] is DBNull)) total += Convert.ToDecimal(dataRow[c]);
						cell = format[3] + total.ToString("N2");
					}
					sb.Append("<td>" + cell + "</td>");
				}
				sb.Append("</tr>");
			}
			sb.Append("</table>");
			if (List_SettledTitle != "") sb.Append("</div>");
			if (grid) sb.Append("<input type=submit name=\"" + ParameterName("gridsave") + "\" value=\"保存修改\"></form>");
			// Page_Pos 1 or 2 also puts a pager below the table.
			if (Page_Pos == 1 || Page_Pos == 2) sb.Append(Pager(page, pages, rows.Count));
			sb.Append(List_Templ_Bottom).Append(Scripts(numType));
			output.Write(sb.ToString());
		}

		//标题行，List_DoubleTitle为两层标题
		private string Header(DataTable dt, ArrayList cols, string style, string numType, string numTitle)
		{
			ArrayList groups = new ArrayList();
			ArrayList captions = new ArrayList();
			foreach (string group in List_DoubleTitle.Split('^'))
			{
				ArrayList members = new ArrayList();
				foreach (string part in group.Split('|'))
					if (part.StartsWith("@")) captions.Add(part.Substring(1));
					else if (part.Trim() != "") members.Add(ToInt(part, -1));
				// Captions are padded so that caption k always belongs to group k;
				// "@Price|3|4^@Dates|6|7" makes groups 3,4 and 6,7.
				if (members.Count > 0) { groups.Add((int[])members.ToArray(typeof(int))); if (captions.Count < groups.Count) captions.Add(""); }
			}
			// When any group exists, ungrouped titles span both header rows.
			string span = groups.Count > 0 ? " rowspan=2" : "";
			StringBuilder header = new StringBuilder("<thead><tr " + style + (List_SettledTitle != "" ? " style='position:sticky;top:0;background:#FFFFFF'" : "") + ">");
			StringBuilder secondRow = new StringBuilder();
			string buttons = (CanEdit || CanDel) && List_StyNum != 22 ? "<td" + span + ">操作</td>" : "";
			if (List_BtnPos == 1) header.Append(buttons);
			if (numType != "none") header.Append("<td" + span + ">" + (numType == "checkbox" && numTitle != "" ? numTitle : "&nbsp;") + "</td>");
			foreach (int c in cols)
			{
				string name = dt.Columns[c].ColumnName;
				if (List_EnableSort)
				{
					// Clicking the column that is already sorted ascending asks for descending;
					// any other click sorts ascending and returns to page 1.
					bool desc = QueryStringValue(ParameterName("sort")) == c.ToString() && QueryStringValue(ParameterName("desc")) != "1";
					name = "<a href=\"" + AttributeValue(Url(ParameterName("sort"), c.ToString(), ParameterName("desc"), desc ? "1" : null, ParameterName("page"), null)) + "\">" + name + "</a>";
				}
				int groupIndex = -1;
				for (int k = 0; k < groups.Count; k++)
					if (Array.IndexOf((int[])groups[k], c) >= 0) { groupIndex = k; break; }
				if (groupIndex < 0) header.Append("<td" + span + ">" + name + "</td>");
				else
				{
					int[] members = (int[])groups[groupIndex];
					int firstMember = 0;
					foreach (int column in cols)
						if (Array.IndexOf(members, column) >= 0) { firstMember = column; break; }
					if (firstMember == c)
					{
						int memberCount = 0;
						foreach (int column in cols)
							if (Array.IndexOf(members, column) >= 0) memberCount++;
						// The group caption is written once, at its first shown member, spanning
						// only the members that are shown.
						header.Append("<td align=center colspan=" + memberCount + ">" + (string)captions[groupIndex] + "</td>");
					}
					// Member titles go to the second header row, in the same order as the columns.
					secondRow.Append("<td>" + name + "</td>");
				}
			}
			if (List_BtnPos != 1) header.Append(buttons);
			header.Append("</tr>");
			if (secondRow.Length > 0) header.Append("<tr " + style + ">" + secondRow + "</tr>");
			return header.Append("</thead>").ToString();
		}

		//子表：List_Child为 SQL(以where后的字段结束)|子表链接地址|打开方式，条件补上 =主键
		private string ChildTable(string key, string tableStyle)
		{
			string[] childSet = Slots(List_Child, 3);
			// The child SQL must end with the column compared to the parent key, such as "...
			// where orderid".
			DataTable dt = Query(childSet[0] + "=@key", "@key", key);
			Hashtable clicks = new Hashtable();
			foreach (string entry in List_Child_Click.Split('^'))
			{
				string[] clickSet = Slots(entry, 4);
				// List_Child_Click entries are column|value column|function|title, separated by
				// '^'.
				if (ToInt(clickSet[0], -1) >= 0) clicks[ToInt(clickSet[0], -1)] = clickSet;
			}
			StringBuilder sb = new StringBuilder("<table " + tableStyle + " width='100%'><tr>");
			// Column 0 of the child query is used for links and is never shown.
			for (int c = 1; c < dt.Columns.Count; c++) sb.Append("<td>" + dt.Columns[c].ColumnName + "</td>");
			sb.Append("</tr>");
			foreach (DataRow row in dt.Rows)
			{
				sb.Append("<tr>");
				for (int c = 1; c < dt.Columns.Count; c++)
				{
					string cell = Text(row[c]);
					if (clicks.ContainsKey(c))
					{
						string[] click = (string[])clicks[c];
						cell = "<a href=\"javascript:" + click[2] + "('" + AttributeValue(ScriptString(ValueOf(row, click[1], c))) + "')\" title=\"" + AttributeValue(click[3]) + "\">" + cell + "</a>";
					}
					else if (c == 1 && childSet[1].Trim() != "")
						cell = "<a href=\"" + AttributeValue(childSet[1].Trim() + Text(row[0])) + "\"" + Target(childSet[2].Trim()) + ">" + cell + "</a>";
					sb.Append("<td>" + cell + "</td>");
				}
				sb.Append("</tr>");
			}
			return sb.Append("</table>").ToString();
		}

		//分页: Page_ViewMode 0为页码(前后翻十页)，1为下拉选择，2为首页前页后页末页，3再加转到第几页
		private string Pager(int page, int pages, int count)
		{
			string firstHtml = Page_Html_F != "" ? Page_Html_F : "|&lt;", endHtml = Page_Html_E != "" ? Page_Html_E : "&gt;|";
			string previousHtml = Page_Html_P != "" ? Page_Html_P : "&lt;&lt;", nextHtml = Page_Html_N != "" ? Page_Html_N : "&gt;&gt;";
			// The pager always starts with the record count and the current page out of the total.
			StringBuilder sb = new StringBuilder("<div" + (Page_Align != "" ? " align=" + Page_Align : "") + ">共" + count + "条记录 第" + page + "/" + pages + "页 ");
			if (Page_ViewMode == 1)
			{
				sb.Append("<select onchange=\"location.href=this.value\">");
				for (int i = 1; i <= pages; i++) sb.Append("<option value=\"" + AttributeValue(PageUrl(i)) + "\"" + (i == page ? " selected" : "") + ">第" + i + "页</option>");
				return sb.Append("</select></div>").ToString();
			}
			sb.Append(PageLink(firstHtml, 1, page)).Append(" ");
			if (Page_ViewMode >= 2)
			{
				sb.Append(PageLink(previousHtml, Math.Max(1, page - 1), page) + " " + PageLink(nextHtml, Math.Min(pages, page + 1), page) + " ");
			}
			else
			{
				// Mode 0 shows a block of ten page numbers: page 14 shows 11 to 20, with previous
				// and next links to pages 10 and 21; Fydh_ShowAll lists every page.
				int from = Fydh_ShowAll ? 1 : (page - 1) / 10 * 10 + 1, to = Fydh_ShowAll ? pages : Math.Min(pages, from + 9);
				if (from > 1) sb.Append(PageLink(previousHtml, from - 1, page) + " ");
				for (int i = from; i <= to; i++) sb.Append(i == page ? "<b>" + i + "</b> " : PageLink(i.ToString(), i, page) + " ");
				if (to < pages) sb.Append(PageLink(nextHtml, to + 1, page) + " ");
			}
			sb.Append(PageLink(endHtml, pages, page));
			if (Page_ViewMode == 3)
				sb.Append(" 转到第<input size=3 onkeydown=\"if(event.keyCode==13)location.href='" + AttributeValue(Url(ParameterName("page"), "n")) + "'.replace('" + ParameterName("page") + "=n','" + ParameterName("page") + "='+this.value)\">页");
			return sb.Append("</div>").ToString();
		}

		private string PageUrl(int i) { return Url(ParameterName("page"), i.ToString()); }
		/// <summary>
		/// The current page is printed as plain text instead of a link.
		/// </summary>
		private string PageLink(string text, int i, int page) { return i == page ? text : "<a href=\"" + AttributeValue(PageUrl(i)) + "\">" + text + "</a>"; }

		//查询表单: 1自动模式，2高级模式，3和4是隐藏的自动和高级模式，由showdtablesearchlay()显示
		private string SearchForm()
		{
			ArrayList items = SearchItems();
			if (Search_Mode <= 0 || Search_Mode > 4 || items.Count == 0) return "";
			// Modes 3 and 4 render the form hidden until showdtablesearchlay is called.
			StringBuilder sb = new StringBuilder("<div id=\"dtablesearchlay\"" + (Search_Mode >= 3 ? " style=\"display:none\"" : "") + "><form method=get action=\"" + AttributeValue(Page.Request.Path) + "\">");
			ArrayList own = new ArrayList();
			own.Add(ParameterName("page"));
			own.Add(ParameterName("sf"));
			own.Add(ParameterName("sk"));
			foreach (string[] item in items) own.Add(item[0]);
			// Other query parameters are carried over as hidden fields because a GET form replaces
			// the query string; the page number is left out so a new search starts at page 1.
			foreach (string name in Page.Request.QueryString.AllKeys)
				if (name != null && !own.Contains(name)) sb.Append("<input type=hidden name=\"" + AttributeValue(name) + "\" value=\"" + AttributeValue(QueryStringValue(name)) + "\">");
			if (Search_Mode == 2 || Search_Mode == 4)
			{
				sb.Append("<select name=\"" + ParameterName("sf") + "\">");
				for (int i = 0; i < items.Count; i++) sb.Append("<option value=" + i + (QueryStringValue(ParameterName("sf")) == i.ToString() ? " selected" : "") + ">" + ((string[])items[i])[3] + "</option>");
				sb.Append("</select> <input name=\"" + ParameterName("sk") + "\" value=\"" + AttributeValue(QueryStringValue(ParameterName("sk"))) + "\"> ");
			}
			else
				foreach (string[] item in items)
				{
					string value = QueryStringValue(item[0]);
					if (value == null) value = "";
					sb.Append(item[3] + ":");
					if (item[2] == "boolean")
						sb.Append("<select name=\"" + AttributeValue(item[0]) + "\"><option value=\"\">全部</option><option" + (value == item[5] ? " selected" : "") + ">" + item[5] + "</option><option" + (value == item[6] ? " selected" : "") + ">" + item[6] + "</option></select> ");
					else if (item[2] == "string" && item[5].Trim() != "")
						sb.Append("<select name=\"" + AttributeValue(item[0]) + "\"><option value=\"\">" + item[6] + "</option>" + Options(item[5], value) + "</select> ");
					else
						sb.Append("<input name=\"" + AttributeValue(item[0]) + "\" value=\"" + AttributeValue(value) + "\" size=12" + (item[2] == "time" ? " title=\"2006-01-02\"" : "") + "> ");
				}
			return sb.Append("<input type=submit value=\"查询\"></form></div>").ToString();
		}

		//下拉选项：SQL的第一列为值，第二列为显示
		private string Options(string sql, string selected)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataRow row in Query(sql).Rows)
			{
				string value = Text(row[0]);
				// A one-column query uses column 0 for both the value and the text.
				sb.Append("<option value=\"" + AttributeValue(value) + "\"" + (value == selected ? " selected" : "") + ">" + HttpUtility.HtmlEncode(Text(row[row.Table.Columns.Count > 1 ? 1 : 0])) + "</option>");
			}
			return sb.ToString();
		}

		private string EditLink(string url, string text)
		{
			if (Edit_OpenNewWindow == "") return "<a href=\"" + AttributeValue(url) + "\">" + text + "</a>";
			// Edit_OpenNewWindow is width|height|scroll, with "px" removed; every edit link reuses
			// the same named popup window.
			string[] windowSize = Slots(Edit_OpenNewWindow, 3);
			return "<a href=\"" + AttributeValue(url) + "\" onclick=\"window.open(this.href,'dtableedit','width=" + windowSize[0].Replace("px", "") + ",height=" + windowSize[1].Replace("px", "") + ",scrollbars=" + windowSize[2] + ",resizable=" + windowSize[2] + "');return false;\">" + text + "</a>";
		}

		//页面调用的脚本
		private string Scripts(string numType)
		{
			StringBuilder sb = new StringBuilder("<script language=javascript>");
			// Each helper script is written only when the list uses it.
			if (numType == "radio")
				sb.Append("function testradio(){var r=document.getElementsByName('" + ParameterName("radio") + "');for(var i=0;i<r.length;i++)if(r[i].checked){alert(r[i].value);return r[i].value;}alert('没有选择');return '';}");
			if (numType == "checkbox")
				sb.Append("function Dcheckclick(){var r=document.getElementsByName('" + ParameterName("check") + "'),v=[];for(var i=0;i<r.length;i++)if(r[i].checked)v.push(r[i].value);alert(v.join(','));return v.join(',');}");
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
			string[] outSet = Slots(List_Out, 5);
			DataTable dt;
			ArrayList rows = ListRows(out dt);
			int size = Page_Size > 0 ? Page_Size : 10;
			// Without "all" in slot 4, only the page named in the query string is exported, using
			// the same page size as the list.
			int first = outSet[4] == "all" ? 0 : (Math.Max(ToInt(QueryStringValue(ParameterName("page")), 1), 1) - 1) * size;
			int last = outSet[4] == "all" ? rows.Count : Math.Min(rows.Count, first + size);
			Hashtable currencyColumns;
			Hashtable fmts = ListFormats(out currencyColumns);
			ArrayList cols = Shown(dt, fmts);
			HttpResponse response = Page.Response;
			StringBuilder sb = new StringBuilder("<html><head><meta http-equiv=Content-Type content=\"text/html; charset=" + response.ContentEncoding.WebName + "\"></head><body><table border=1><tr>");
			foreach (int c in cols) sb.Append("<td>" + dt.Columns[c].ColumnName + "</td>");
			sb.Append("</tr>");
			for (int i = first; i < last; i++)
			{
				sb.Append("<tr>");
				// Exported cells hold the raw column text, HTML-encoded, without Cell formatting.
				foreach (int c in cols) sb.Append("<td>" + HttpUtility.HtmlEncode(Text(((DataRow)rows[i])[c])) + "</td>");
				sb.Append("</tr>");
			}
			response.Clear();
			response.ContentType = outSet[1].ToLower().IndexOf("word") >= 0 ? "application/msword" : "application/vnd.ms-excel";
			// saveas makes the browser download the file; otherwise it opens inline, under the
			// escaped file name from slot 3.
			response.AppendHeader("Content-Disposition", (outSet[2] == "saveas" ? "attachment" : "inline") + ";filename=" + Uri.EscapeDataString(outSet[3]));
			response.Write(sb.Append("</table></body></html>").ToString());
			// Ending the response keeps the rest of the page out of the exported file.
			response.End();
		}

		//////////////////// 表格内编辑(List_StyNum=22) ////////////////////
		//可编辑的列: DataGrid_FieldFormat中的列和DataGrid_FirstCol到DataGrid_LastCol的列
		private bool Editable(Hashtable grids, int c)
		{
			// Column 0 holds the key and is never editable.
			return c > 0 && (grids.ContainsKey(c) || (c >= DataGrid_FirstCol && c <= DataGrid_LastCol));
		}

		private string GridInput(int rowIndex, int c, object value, string[] format)
		{
			string name = ParameterName("g" + rowIndex + "_" + c), text = Text(value);
			// Slot 1 of the DataGrid_FieldFormat entry picks the input kind; columns without an
			// entry get a plain text box.
			switch (format == null ? "" : format[1])
			{
				case "datetime":
					return "<input name=\"" + name + "\" value=\"" + (value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd") : AttributeValue(text)) + "\" size=10>";
				case "numeric":
					// Decimals are rounded to the places in slot 5 (2 when blank), and slot 6 is
					// shown before the box.
					return format[6] + "<input name=\"" + name + "\" value=\"" + AttributeValue(value is decimal ? Math.Round((decimal)value, ToInt(format[5], 2)).ToString() : text) + "\" size=8>";
				case "select":
					// Slot 3 holds a complete select; the name is injected and the option whose
					// text equals the value is marked selected.
					return format[3].Replace("<select", "<select name=\"" + name + "\"").Replace(">" + text + "</option>", " selected>" + text + "</option>");
				case "checkbox":
					return "<input type=checkbox name=\"" + name + "\" value=1" + (text == "1" || text.ToLower() == "true" ? " checked" : "") + ">" + format[3];
			}
			return "<input name=\"" + name + "\" value=\"" + AttributeValue(text) + "\" size=10>";
		}

		//保存表格中的修改，字段名来自DataGrid_UpDateSqlText的select列表，与列表的列一一对应
		private void SaveGrid()
		{
			string sql = DataGrid_UpDateSqlText;
			// Column names are read between "select" and " from " of DataGrid_UpDateSqlText;
			// "select id,name,price from t" gives id, name and price, with position c matching
			// list column c and position 0 the key.
			int start = sql.ToLower().IndexOf("select") + 6, end = sql.ToLower().IndexOf(" from ");
			string[] upd = sql.Substring(start, end - start).Split(',');
			Hashtable grids = ParseFormat(DataGrid_FieldFormat);
			// Rows are processed until no hidden key exists for the next index.
			for (int r = 0; FormValue(ParameterName("gk" + r)) != null; r++)
			{
				ArrayList sets = new ArrayList();
				ArrayList args = new ArrayList();
				args.Add("@key");
				args.Add(FormValue(ParameterName("gk" + r)));
				for (int c = 1; c < upd.Length; c++)
				{
					if (!Editable(grids, c)) continue;
					string[] format = grids.ContainsKey(c) ? (string[])grids[c] : Slots("", 12);
					string value = FormValue(ParameterName("g" + r + "_" + c));
					// Unchecked boxes are not posted, so a missing checkbox value means 0.
					if (format[1] == "checkbox") value = value == null ? "0" : "1";
					if (value == null) continue;
					DateTime date; decimal number;
					// Slots 3 and 4 are optional bounds; a value outside them sets msg with the
					// row number.
					if (format[1] == "datetime" && value != "" && (!DateTime.TryParse(value, out date) || (format[3] != "" && date < DateTime.Parse(format[3])) || (format[4] != "" && date > DateTime.Parse(format[4]))))
						msg = "第" + (r + 1) + "行的日期应在" + format[3] + "和" + format[4] + "之间";
					else if (format[1] == "numeric" && (!decimal.TryParse(value, out number) || (format[3] != "" && number < decimal.Parse(format[3])) || (format[4] != "" && number > decimal.Parse(format[4]))))
						msg = "第" + (r + 1) + "行的数值应在" + format[3] + "和" + format[4] + "之间";
					// Returning here leaves this and all later rows unsaved, while rows updated
					// earlier in the loop stay saved.
					if (msg != "") return;
					sets.Add(upd[c].Trim() + "=@g" + c);
					args.Add("@g" + c);
					// An empty input becomes NULL for typed columns and stays an empty string for
					// plain ones.
					args.Add(value == "" && format[1] != "" ? (object)DBNull.Value : value);
				}
				if (sets.Count > 0) Exec("update " + TableName + " set " + string.Join(",", (string[])sets.ToArray(typeof(string))) + " where " + upd[0].Trim() + "=@key", args.ToArray());
			}
			// Reloading the same URL with GET shows the saved values, and refreshing the page does
			// not post the grid again.
			Page.Response.Redirect(Page.Request.RawUrl);
		}
	}
}
