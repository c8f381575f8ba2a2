/*
 * A data-table web control driven entirely by public properties. On posts of its own forms, OnInit
 * first restores the properties that SaveState put in the session, and the page's Load then sets
 * its own values. OnPreRender performs the requested action (image stream, export, delete, grid or
 * form save), which may redirect or end the response. Render then writes exactly one view chosen
 * from the query string. Query and Exec each use a short-lived connection with name/value
 * parameter pairs, and the schema and edit field list are built lazily and cached on the instance,
 * the first field acting as key.
 */
namespace dtable
{
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Data;
	using System.Data.SqlClient;
	using System.Reflection;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// 数据表控件：列表、详细显示、添加、编辑、删除、查询、排序、子表和导出，全部由属性设置。
	/// </summary>
	[DefaultProperty("TableName"), ToolboxData("<{0}:dTable runat=server></{0}:dTable>")]
	public partial class dTable : WebControl
	{
		//数据
		private string _ConnStr = "";
		/// <summary>
		/// Connection string for every Query and Exec call.
		/// </summary>
		public string ConnStr { get { return _ConnStr; } set { _ConnStr = value; } }
		private string _TableName = "";
		/// <summary>
		/// Inserted as-is into the SQL text of Schema, Delete and StreamImage.
		/// </summary>
		public string TableName { get { return _TableName; } set { _TableName = value; } }
		private bool _AdminMode;
		/// <summary>
		/// Turns on add, edit, delete and show whatever the individual flags say.
		/// </summary>
		public bool AdminMode { get { return _AdminMode; } set { _AdminMode = value; } }
		//列表
		private bool _List_Enable = true;
		public bool List_Enable { get { return _List_Enable; } set { _List_Enable = value; } }
		private string _List_SQL = "";
		public string List_SQL { get { return _List_SQL; } set { _List_SQL = value; } }
		private string _List_FieldFormat = "";
		public string List_FieldFormat { get { return _List_FieldFormat; } set { _List_FieldFormat = value; } }
		private string _List_NumCol = "";
		public string List_NumCol { get { return _List_NumCol; } set { _List_NumCol = value; } }
		private bool _List_ShowTableTitle = true;
		public bool List_ShowTableTitle { get { return _List_ShowTableTitle; } set { _List_ShowTableTitle = value; } }
		private string _List_Sty_Table;
		public string List_Sty_Table { get { return _List_Sty_Table; } set { _List_Sty_Table = value; } }
		private string _List_Sty_Title;
		public string List_Sty_Title { get { return _List_Sty_Title; } set { _List_Sty_Title = value; } }
		private string _List_Sty_Row1;
		public string List_Sty_Row1 { get { return _List_Sty_Row1; } set { _List_Sty_Row1 = value; } }
		private string _List_Sty_Row2;
		public string List_Sty_Row2 { get { return _List_Sty_Row2; } set { _List_Sty_Row2 = value; } }
		private string _List_Sty_Mouse;
		public string List_Sty_Mouse { get { return _List_Sty_Mouse; } set { _List_Sty_Mouse = value; } }
		private int _List_StyNum;
		/// <summary>
		/// The value 22 sends posts carrying the gridsave field to SaveGrid.
		/// </summary>
		public int List_StyNum { get { return _List_StyNum; } set { _List_StyNum = value; } }
		private string _List_Templ_Title = "";
		public string List_Templ_Title { get { return _List_Templ_Title; } set { _List_Templ_Title = value; } }
		private string _List_Templ_Tr1 = "";
		public string List_Templ_Tr1 { get { return _List_Templ_Tr1; } set { _List_Templ_Tr1 = value; } }
		private string _List_Templ_Tr2 = "";
		public string List_Templ_Tr2 { get { return _List_Templ_Tr2; } set { _List_Templ_Tr2 = value; } }
		private string _List_Templ_Top = "";
		public string List_Templ_Top { get { return _List_Templ_Top; } set { _List_Templ_Top = value; } }
		private string _List_Templ_Bottom = "";
		public string List_Templ_Bottom { get { return _List_Templ_Bottom; } set { _List_Templ_Bottom = value; } }
		private int _List_Templ_Col = 1;
		public int List_Templ_Col { get { return _List_Templ_Col; } set { _List_Templ_Col = value; } }
		private string _List_mf_url = "";
		public string List_mf_url { get { return _List_mf_url; } set { _List_mf_url = value; } }
		private string _List_Child = "";
		public string List_Child { get { return _List_Child; } set { _List_Child = value; } }
		private string _List_Child_Click = "";
		public string List_Child_Click { get { return _List_Child_Click; } set { _List_Child_Click = value; } }
		private string _List_DBClick = "";
		public string List_DBClick { get { return _List_DBClick; } set { _List_DBClick = value; } }
		private string _List_DoubleTitle = "";
		public string List_DoubleTitle { get { return _List_DoubleTitle; } set { _List_DoubleTitle = value; } }
		private bool _List_EnableSort;
		public bool List_EnableSort { get { return _List_EnableSort; } set { _List_EnableSort = value; } }
		private string _List_Out = "";
		/// <summary>
		/// Export runs only when this value starts with "Enable", compared case-sensitively.
		/// </summary>
		public string List_Out { get { return _List_Out; } set { _List_Out = value; } }
		private string _List_RowEditAuth = "";
		public string List_RowEditAuth { get { return _List_RowEditAuth; } set { _List_RowEditAuth = value; } }
		private string _List_SettledTitle = "";
		public string List_SettledTitle { get { return _List_SettledTitle; } set { _List_SettledTitle = value; } }
		private int _List_BtnPos;
		public int List_BtnPos { get { return _List_BtnPos; } set { _List_BtnPos = value; } }
		private bool _Menu_Enable;
		public bool Menu_Enable { get { return _Menu_Enable; } set { _Menu_Enable = value; } }
		//分页
		private int _Page_Size = 10;
		public int Page_Size { get { return _Page_Size; } set { _Page_Size = value; } }
		private int _Page_Pos = 1;
		public int Page_Pos { get { return _Page_Pos; } set { _Page_Pos = value; } }
		private string _Page_Align = "";
		public string Page_Align { get { return _Page_Align; } set { _Page_Align = value; } }
		private int _Page_ViewMode;
		public int Page_ViewMode { get { return _Page_ViewMode; } set { _Page_ViewMode = value; } }
		private string _Page_Html_F = "";
		public string Page_Html_F { get { return _Page_Html_F; } set { _Page_Html_F = value; } }
		private string _Page_Html_P = "";
		public string Page_Html_P { get { return _Page_Html_P; } set { _Page_Html_P = value; } }
		private string _Page_Html_N = "";
		public string Page_Html_N { get { return _Page_Html_N; } set { _Page_Html_N = value; } }
		private string _Page_Html_E = "";
		public string Page_Html_E { get { return _Page_Html_E; } set { _Page_Html_E = value; } }
		//查询
		private string _Search = "";
		public string Search { get { return _Search; } set { _Search = value; } }
		private int _Search_Mode;
		public int Search_Mode { get { return _Search_Mode; } set { _Search_Mode = value; } }
		//详细显示
		private bool _Show_Enable = true;
		public bool Show_Enable { get { return _Show_Enable; } set { _Show_Enable = value; } }
		private string _Show_SQL = "";
		/// <summary>
		/// When the list is disabled and this is set, Render shows the record with key "0".
		/// </summary>
		public string Show_SQL { get { return _Show_SQL; } set { _Show_SQL = value; } }
		private string _Show_FieldList = "";
		public string Show_FieldList { get { return _Show_FieldList; } set { _Show_FieldList = value; } }
		private string _Show_FieldFormat = "";
		public string Show_FieldFormat { get { return _Show_FieldFormat; } set { _Show_FieldFormat = value; } }
		private bool _Show_showFieldName = true;
		public bool Show_showFieldName { get { return _Show_showFieldName; } set { _Show_showFieldName = value; } }
		private bool _Show_Sty;
		public bool Show_Sty { get { return _Show_Sty; } set { _Show_Sty = value; } }
		//添加、编辑和删除
		private bool _Edit_EnableAdd;
		public bool Edit_EnableAdd { get { return _Edit_EnableAdd; } set { _Edit_EnableAdd = value; } }
		private bool _Edit_EnableEdt;
		public bool Edit_EnableEdt { get { return _Edit_EnableEdt; } set { _Edit_EnableEdt = value; } }
		private bool _Edit_EnableDel;
		public bool Edit_EnableDel { get { return _Edit_EnableDel; } set { _Edit_EnableDel = value; } }
		private bool _ShowBtn_All;
		/// <summary>
		/// Also grants delete wherever editing is allowed; see CanDel.
		/// </summary>
		public bool ShowBtn_All { get { return _ShowBtn_All; } set { _ShowBtn_All = value; } }
		private bool _ShowBtn_Edt;
		public bool ShowBtn_Edt { get { return _ShowBtn_Edt; } set { _ShowBtn_Edt = value; } }
		private bool _Edit_EnablePostAndAddNewButton = true;
		public bool Edit_EnablePostAndAddNewButton { get { return _Edit_EnablePostAndAddNewButton; } set { _Edit_EnablePostAndAddNewButton = value; } }
		private string _Edit_FieldList = "";
		/// <summary>
		/// Comma-separated "column as title" items read by Fields; the first column is the key.
		/// </summary>
		public string Edit_FieldList { get { return _Edit_FieldList; } set { _Edit_FieldList = value; } }
		private string _Edit_FieldFormat = "";
		public string Edit_FieldFormat { get { return _Edit_FieldFormat; } set { _Edit_FieldFormat = value; } }
		private string _Edit_Restriction = "";
		public string Edit_Restriction { get { return _Edit_Restriction; } set { _Edit_Restriction = value; } }
		private bool _Edit_Sty_Table;
		public bool Edit_Sty_Table { get { return _Edit_Sty_Table; } set { _Edit_Sty_Table = value; } }
		private string _Edit_OpenNewWindow = "";
		public string Edit_OpenNewWindow { get { return _Edit_OpenNewWindow; } set { _Edit_OpenNewWindow = value; } }
		private string _Edit_Templ = "";
		public string Edit_Templ { get { return _Edit_Templ; } set { _Edit_Templ = value; } }
		private string _Edit_Templ_Out = "";
		public string Edit_Templ_Out { get { return _Edit_Templ_Out; } set { _Edit_Templ_Out = value; } }
		private int _Edit_Miniature_Width;
		public int Edit_Miniature_Width { get { return _Edit_Miniature_Width; } set { _Edit_Miniature_Width = value; } }
		private int _Edit_Miniature_Height;
		public int Edit_Miniature_Height { get { return _Edit_Miniature_Height; } set { _Edit_Miniature_Height = value; } }
		private string _Edit_SQL_AddEnd = "";
		public string Edit_SQL_AddEnd { get { return _Edit_SQL_AddEnd; } set { _Edit_SQL_AddEnd = value; } }
		private string _Edit_URL_AddEnd = "";
		public string Edit_URL_AddEnd { get { return _Edit_URL_AddEnd; } set { _Edit_URL_AddEnd = value; } }
		private string _Edit_AddFinish_Script = "";
		public string Edit_AddFinish_Script { get { return _Edit_AddFinish_Script; } set { _Edit_AddFinish_Script = value; } }
		private string _Edit_UpdateFinish_Script = "";
		public string Edit_UpdateFinish_Script { get { return _Edit_UpdateFinish_Script; } set { _Edit_UpdateFinish_Script = value; } }
		//表格内编辑(List_StyNum=22)
		private string _DataGrid_FieldFormat = "";
		public string DataGrid_FieldFormat { get { return _DataGrid_FieldFormat; } set { _DataGrid_FieldFormat = value; } }
		private string _DataGrid_UpDateSqlText = "";
		public string DataGrid_UpDateSqlText { get { return _DataGrid_UpDateSqlText; } set { _DataGrid_UpDateSqlText = value; } }
		private int _DataGrid_FirstCol;
		public int DataGrid_FirstCol { get { return _DataGrid_FirstCol; } set { _DataGrid_FirstCol = value; } }
		private int _DataGrid_FirstRow;
		public int DataGrid_FirstRow { get { return _DataGrid_FirstRow; } set { _DataGrid_FirstRow = value; } }
		private int _DataGrid_LastCol;
		public int DataGrid_LastCol { get { return _DataGrid_LastCol; } set { _DataGrid_LastCol = value; } }

		//旧版本的属性名
		public string DataConnectString { get { return ConnStr; } set { ConnStr = value; } }
		/// <summary>
		/// These old names forward to the current properties; SaveState stores them too, and
		/// restoring either name sets the same backing field to the same value, so restore order
		/// does not matter.
		/// </summary>
		public string List_SqlText { get { return List_SQL; } set { List_SQL = value; } }
		public int List_Style { get { return List_StyNum; } set { List_StyNum = value; } }
		public int List_PageSize { get { return Page_Size; } set { Page_Size = value; } }
		public int fydh_ViewMode { get { return Page_ViewMode; } set { Page_ViewMode = value; } }
		private bool _Fydh_ShowAll;
		public bool Fydh_ShowAll { get { return _Fydh_ShowAll; } set { _Fydh_ShowAll = value; } }
		public int List_SearchMode { get { return Search_Mode; } set { Search_Mode = value; } }
		public string List_SearchSet { get { return Search; } set { Search = value; } }
		public string List_ChildTable_Set { get { return List_Child; } set { List_Child = value; } }
		public bool List_EnableRightMenu { get { return Menu_Enable; } set { Menu_Enable = value; } }
		public bool AE_EnableEdit { get { return Edit_EnableEdt; } set { Edit_EnableEdt = value; } }
		public bool AE_EnableDelete { get { return Edit_EnableDel; } set { Edit_EnableDel = value; } }
		private int _List_AutoSum_No = -1;
		public int List_AutoSum_No { get { return _List_AutoSum_No; } set { _List_AutoSum_No = value; } }
		private string _List_FormatCur_No = "";
		public string List_FormatCur_No { get { return _List_FormatCur_No; } set { _List_FormatCur_No = value; } }
		private string _List_FormatCur_str = "";
		public string List_FormatCur_str { get { return _List_FormatCur_str; } set { _List_FormatCur_str = value; } }
	
		/// <summary>
		/// A non-empty value is shown by Render in red and as an alert before the chosen view.
		/// </summary>
		private string msg = "";			//出错或者提示信息
		/// <summary>
		/// When set, Render writes only this script and no view.
		/// </summary>
		private string finishScript;		//保存后要执行的脚本

		/// <summary>
		/// AdminMode overrides each flag in these permission checks.
		/// </summary>
		private bool CanAdd { get { return Edit_EnableAdd || AdminMode; } }
		private bool CanEdit { get { return Edit_EnableEdt || AdminMode; } }
		//ShowBtn_All使可编辑的列表也有删除按钮
		private bool CanDel { get { return Edit_EnableDel || AdminMode || (ShowBtn_All && CanEdit); } }
		private bool CanShow { get { return Show_Enable || AdminMode; } }

		/// <summary>
		/// Unlike the sharecode helpers these return null for a missing value, which the checks
		/// below rely on.
		/// </summary>
		private string QueryStringValue(string name) { return Page.Request.QueryString[name]; }
		private string FormValue(string name) { return Page.Request.Form[name]; }
		/// <summary>
		/// Prefixes the control's UniqueID so several controls on one page keep their del, img, out
		/// and gridsave parameters apart; UniqueID "dt1" gives "dt1_del".
		/// </summary>
		private string ParameterName(string name) { return UniqueID + "_" + name; }

		//////////////////// 数据库 ////////////////////
		private SqlCommand Command(SqlConnection conn, string sql, object[] args)
		{
			SqlCommand cmd = new SqlCommand(sql, conn);
			// Reads args as name/value pairs; an unpaired last item is ignored, so three args bind
			// only the first pair.
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				object value = args[i + 1];
				// A null value is bound as DBNull so the parameter is sent as SQL NULL.
				if (value == null) value = DBNull.Value;
				cmd.Parameters.AddWithValue((string)args[i], value);
			}
			return cmd;
		}

		//args: 参数名,值,参数名,值...
		private DataTable Query(string sql, params object[] args)
		{
			SqlConnection conn = new SqlConnection(ConnStr);
			try
			{
				DataSet ds = new DataSet();
				// Fill opens and closes the connection itself, so no Open is needed; the finally
				// only disposes it.
				new SqlDataAdapter(Command(conn, sql, args)).Fill(ds, "dtable");
				return ds.Tables["dtable"];
			}
			finally { conn.Dispose(); }
		}

		private int Exec(string sql, params object[] args)
		{
			SqlConnection conn = new SqlConnection(ConnStr);
			try
			{
				conn.Open();
				// Returns the number of rows affected.
				return Command(conn, sql, args).ExecuteNonQuery();
			}
			finally { conn.Dispose(); }
		}

		private DataTable schema;
		//数据表的字段(名称和类型)
		private DataTable Schema
		{
			get
			{
				// "where 1=0" returns no rows but the full column list with .NET types; the result
				// is kept for the life of this control instance.
				if (schema == null) schema = Query("select * from " + TableName + " where 1=0");
				return schema;
			}
		}

		private Type ColumnType(string col)
		{
			// Unknown columns count as string, so they never pass the binary check in StreamImage.
			return Schema.Columns.Contains(col) ? Schema.Columns[col].DataType : typeof(string);
		}

		//编辑的字段: Edit_FieldList的"字段 as 标题"，没有设置时为数据表的所有字段，第一个字段是主键
		private ArrayList fields;
		private ArrayList Fields
		{
			get
			{
				// Built once per instance; a later change to Edit_FieldList in the same request is
				// not seen.
				if (fields != null) return fields;
				fields = new ArrayList();
				// Items are split on commas and " as " is found case-insensitively: "name AS
				// Title" gives {"name","Title"} and "price" gives {"price","price"}; with no list,
				// every schema column is used in table order.
				if (Edit_FieldList.Trim() != "")
					foreach (string item in Edit_FieldList.Split(','))
					{
						string text = item.Trim();
						int asIndex = text.ToLowerInvariant().IndexOf(" as ");
						fields.Add(asIndex < 0 ? new string[] { text, text } : new string[] { text.Substring(0, asIndex).Trim(), text.Substring(asIndex + 4).Trim() });
					}
				else
					foreach (DataColumn column in Schema.Columns) fields.Add(new string[] { column.ColumnName, column.ColumnName });
				return fields;
			}
		}

		/// <summary>
		/// Used as the key column in the WHERE clauses of Delete and StreamImage.
		/// </summary>
		private string KeyColumn { get { return ((string[])Fields[0])[0]; } }

		//字段格式: 序号|属性|类型|参数...，多个用^分开，返回 序号->各项(不足12项时补空)
		private static Hashtable ParseFormat(string format)
		{
			Hashtable list = new Hashtable();
			if (format == null) format = "";
			foreach (string entry in format.Split('^'))
			{
				string[] parts = entry.Split('|');
				int number;
				// Entries whose first part is not an integer are skipped, and a repeated number
				// keeps the later entry.
				if (!int.TryParse(parts[0].Trim(), out number)) continue;
				// Padding to at least 12 slots lets callers index slots[2] or slots[3] freely:
				// "3|a|imagefield|photo" becomes key 3 with "3","a","imagefield","photo" and eight
				// "".
				string[] slots = new string[Math.Max(12, parts.Length)];
				for (int i = 0; i < slots.Length; i++) slots[i] = i < parts.Length ? parts[i] : "";
				list[number] = slots;
			}
			return list;
		}

		private static string[] Slots(string value, int count)
		{
			if (value == null) value = "";
			string[] parts = value.Split('|');
			// Same padding for a single |-separated value: Slots("a|b", 4) gives "a","b","","".
			string[] slots = new string[Math.Max(count, parts.Length)];
			for (int i = 0; i < slots.Length; i++) slots[i] = i < parts.Length ? parts[i] : "";
			return slots;
		}

		private static int ToInt(string s, int def)
		{
			int number;
			if (s == null) s = "";
			// Null, blank or non-numeric input returns def.
			return int.TryParse(s.Trim(), out number) ? number : def;
		}

		//////////////////// 地址 ////////////////////
		//本页地址，保留其它参数，args: 参数名,值(null为去掉)...
		private string Url(params string[] args)
		{
			NameValueCollection queries = new NameValueCollection(Page.Request.QueryString);
			for (int i = 0; i + 1 < args.Length; i += 2)
				if (args[i + 1] == null) queries.Remove(args[i]); else queries[args[i]] = args[i + 1];
			Encoding encoding = Page.Request.ContentEncoding;
			StringBuilder sb = new StringBuilder("?");
			// Names keep their original order and new names go last; a value with no name is
			// dropped. On "?a=1&mviewid=5", Url("mviewid", null, "x", "2") yields "?a=1&x=2".
			foreach (string name in queries.AllKeys)
				if (name != null)
					foreach (string value in queries.GetValues(name))
						sb.Append(sb.Length > 1 ? "&" : "").Append(HttpUtility.UrlEncode(name, encoding)).Append('=').Append(HttpUtility.UrlEncode(value, encoding));
			// Encoding single quotes lets the URL sit inside single-quoted script strings; with no
			// parameters left the result is just "?".
			return sb.ToString().Replace("'", "%27");
		}

		//列表的地址：去掉编辑、添加、显示等参数
		private string ListUrl()
		{
			return Url("addnew", null, "meditid", null, "mviewid", null);
		}

		//Response.Redirect把"?..."当作目录下的地址，所以加上本页的路径
		private void Redirect(string url)
		{
			// On /dir/page.aspx, "?a=1" becomes "/dir/page.aspx?a=1".
			Page.Response.Redirect(url.StartsWith("?") ? Page.Request.Path + url : url);
		}

		private static string AttributeValue(string s) { return HttpUtility.HtmlAttributeEncode(s == null ? "" : s); }
		/// <summary>
		/// Backslashes are escaped first so the escapes added for quotes are not doubled; carriage
		/// returns are dropped and newlines become \n.
		/// </summary>
		private static string ScriptString(string s) { return (s == null ? "" : s).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n"); }
		private static string Text(object v) { return v == null || v is DBNull ? "" : v.ToString(); }

		//////////////////// 处理 ////////////////////
		//画表单时的设置保存在Session中，提交表单时在页面的Load之前恢复，就像服务器控件的视图状态
		private string StateKey { get { return "dtable:" + Page.Request.Path + ":" + UniqueID; } }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Restores only on posts of this control's forms, marked by submitaddnew,
			// submitaddnext or dt_filter; this runs before the page's Load, so values set there
			// win.
			if (Context.Session == null || (FormValue("submitaddnew") == null && FormValue("submitaddnext") == null && FormValue("dt_filter") == null)) return;
			// A missing entry, or one that is not a Hashtable, leaves the properties as set in
			// markup.
			Hashtable state = Context.Session[StateKey] as Hashtable;
			// Each saved name is a property captured by SaveState, set back through reflection.
			if (state != null)
				foreach (DictionaryEntry entry in state) typeof(dTable).GetProperty((string)entry.Key).SetValue(this, entry.Value, null);
		}

		private void SaveState()
		{
			if (Context.Session == null) return;
			Hashtable state = new Hashtable();
			// DeclaredOnly limits the capture to this class's own readable and writable
			// properties, leaving inherited WebControl state out.
			foreach (PropertyInfo property in typeof(dTable).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (property.CanRead && property.CanWrite) state[property.Name] = property.GetValue(this, null);
			// One entry per session, page path and control, overwritten on each save.
			Context.Session[StateKey] = state;
		}

		//在页面的Load之后处理请求：页面在Load中根据提交的值设置属性
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// A disabled control neither acts nor renders.
			if (!Enabled) return;
			// A permitted image request ends the response inside StreamImage, so nothing after it
			// runs.
			if (QueryStringValue(ParameterName("img")) != null) StreamImage();
			if (QueryStringValue(ParameterName("out")) != null && List_Out.StartsWith("Enable")) Export();
			// Delete redirects on success; on failure it leaves msg set and processing continues.
			if (QueryStringValue(ParameterName("del")) != null && CanDel) Delete(QueryStringValue(ParameterName("del")));
			// A post carrying dt_filter is never treated as a save.
			if (Page.Request.HttpMethod == "POST" && FormValue("dt_filter") == null)
			{
				// gridsave takes precedence over the add and edit buttons, but only with
				// List_StyNum 22.
				if (FormValue(ParameterName("gridsave")) != null && List_StyNum == 22) SaveGrid();
				else if (FormValue("submitaddnew") != null || FormValue("submitaddnext") != null) Save();
			}
		}

		protected override void Render(HtmlTextWriter output)
		{
			if (!Enabled) return;
			if (finishScript != null)
			{
				output.Write("<script language=javascript>" + finishScript + "</script>");
				return;
			}
			// The message is HTML-encoded for the div and script-escaped for the alert.
			if (msg != "") output.Write("<div style='color:red'>" + HttpUtility.HtmlEncode(msg) + "</div><script language=javascript>alert('" + ScriptString(msg) + "');</script>");
			// Views are chosen in this order, each needing its permission: meditid edits,
			// addnew=true adds with a null key, mviewid shows, then the list, then the "0" record;
			// "?meditid=5&mviewid=5" edits when CanEdit and shows when only CanShow.
			if (QueryStringValue("meditid") != null && CanEdit) RenderForm(output, QueryStringValue("meditid"));
			else if (QueryStringValue("addnew") == "true" && CanAdd) RenderForm(output, null);
			else if (QueryStringValue("mviewid") != null && CanShow) RenderShow(output, QueryStringValue("mviewid"));
			else if (List_Enable) RenderList(output);
			else if (CanShow && Show_SQL != "") RenderShow(output, "0");
		}

		private void Delete(string key)
		{
			try
			{
				// The key is bound as a parameter; the table and key column come from properties.
				Exec("delete from " + TableName + " where " + KeyColumn + "=@key", "@key", key);
			}
			catch (Exception ex)
			{
				msg = "删除失败:" + ex.Message;
				return;
			}
			// Redirecting to the same URL without the del parameter keeps a page refresh from
			// sending the delete again.
			Redirect(Url(ParameterName("del"), null));
		}

		//输出数据库中的图片(imagefield)，只输出字段格式中指定的字段和数据表的二进制字段
		private void StreamImage()
		{
			string col = QueryStringValue(ParameterName("img"));
			// A column passes if the schema types it as binary, or if any List or Show format
			// entry names it in slot 3 with imagefield in slot 2.
			bool allowed = ColumnType(col) == typeof(byte[]);
			foreach (string format in new string[] { List_FieldFormat, Show_FieldFormat })
				foreach (string[] slots in ParseFormat(format).Values)
					if (slots[2] == "imagefield" && slots[3] == col) allowed = true;
			if (!allowed) return;
			DataTable dt = Query("select " + col + " from " + TableName + " where " + KeyColumn + "=@key", "@key", QueryStringValue(ParameterName("key")));
			HttpResponse response = Page.Response;
			// Clear drops anything already buffered so only the image bytes are sent.
			response.Clear();
			if (dt.Rows.Count > 0 && dt.Rows[0][0] is byte[])
			{
				byte[] bytes = (byte[])dt.Rows[0][0];
				string contentType;
				// The type is taken from the first bytes: 'G' at the start means GIF, 'P' as the
				// second byte means PNG, and anything else is sent as JPEG.
				if (bytes.Length > 3 && bytes[0] == 'G') contentType = "image/gif";
				else if (bytes.Length > 3 && bytes[1] == 'P') contentType = "image/png";
				else contentType = "image/jpeg";
				response.ContentType = contentType;
				response.BinaryWrite(bytes);
			}
			// The response ends even when no row or no binary value was found, giving an empty
			// body.
			response.End();
		}
	}
}
