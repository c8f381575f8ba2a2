namespace dtable
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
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
		public string ConnStr { get; set; } = "";
		public string TableName { get; set; } = "";
		public bool AdminMode { get; set; }
		//列表
		public bool List_Enable { get; set; } = true;
		public string List_SQL { get; set; } = "";
		public string List_FieldFormat { get; set; } = "";
		public string List_NumCol { get; set; } = "";
		public bool List_ShowTableTitle { get; set; } = true;
		public string List_Sty_Table { get; set; }
		public string List_Sty_Title { get; set; }
		public string List_Sty_Row1 { get; set; }
		public string List_Sty_Row2 { get; set; }
		public string List_Sty_Mouse { get; set; }
		public int List_StyNum { get; set; }
		public string List_Templ_Title { get; set; } = "";
		public string List_Templ_Tr1 { get; set; } = "";
		public string List_Templ_Tr2 { get; set; } = "";
		public string List_Templ_Top { get; set; } = "";
		public string List_Templ_Bottom { get; set; } = "";
		public int List_Templ_Col { get; set; } = 1;
		public string List_mf_url { get; set; } = "";
		public string List_Child { get; set; } = "";
		public string List_Child_Click { get; set; } = "";
		public string List_DBClick { get; set; } = "";
		public string List_DoubleTitle { get; set; } = "";
		public bool List_EnableSort { get; set; }
		public string List_Out { get; set; } = "";
		public string List_RowEditAuth { get; set; } = "";
		public string List_SettledTitle { get; set; } = "";
		public int List_BtnPos { get; set; }
		public bool Menu_Enable { get; set; }
		//分页
		public int Page_Size { get; set; } = 10;
		public int Page_Pos { get; set; } = 1;
		public string Page_Align { get; set; } = "";
		public int Page_ViewMode { get; set; }
		public string Page_Html_F { get; set; } = "";
		public string Page_Html_P { get; set; } = "";
		public string Page_Html_N { get; set; } = "";
		public string Page_Html_E { get; set; } = "";
		//查询
		public string Search { get; set; } = "";
		public int Search_Mode { get; set; }
		//详细显示
		public bool Show_Enable { get; set; } = true;
		public string Show_SQL { get; set; } = "";
		public string Show_FieldList { get; set; } = "";
		public string Show_FieldFormat { get; set; } = "";
		public bool Show_showFieldName { get; set; } = true;
		public bool Show_Sty { get; set; }
		//添加、编辑和删除
		public bool Edit_EnableAdd { get; set; }
		public bool Edit_EnableEdt { get; set; }
		public bool Edit_EnableDel { get; set; }
		public bool ShowBtn_All { get; set; }
		public bool ShowBtn_Edt { get; set; }
		public bool Edit_EnablePostAndAddNewButton { get; set; } = true;
		public string Edit_FieldList { get; set; } = "";
		public string Edit_FieldFormat { get; set; } = "";
		public string Edit_Restriction { get; set; } = "";
		public bool Edit_Sty_Table { get; set; }
		public string Edit_OpenNewWindow { get; set; } = "";
		public string Edit_Templ { get; set; } = "";
		public string Edit_Templ_Out { get; set; } = "";
		public int Edit_Miniature_Width { get; set; }
		public int Edit_Miniature_Height { get; set; }
		public string Edit_SQL_AddEnd { get; set; } = "";
		public string Edit_URL_AddEnd { get; set; } = "";
		public string Edit_AddFinish_Script { get; set; } = "";
		public string Edit_UpdateFinish_Script { get; set; } = "";
		//表格内编辑(List_StyNum=22)
		public string DataGrid_FieldFormat { get; set; } = "";
		public string DataGrid_UpDateSqlText { get; set; } = "";
		public int DataGrid_FirstCol { get; set; }
		public int DataGrid_FirstRow { get; set; }
		public int DataGrid_LastCol { get; set; }

		//旧版本的属性名
		public string DataConnectString { get { return ConnStr; } set { ConnStr = value; } }
		public string List_SqlText { get { return List_SQL; } set { List_SQL = value; } }
		public int List_Style { get { return List_StyNum; } set { List_StyNum = value; } }
		public int List_PageSize { get { return Page_Size; } set { Page_Size = value; } }
		public int fydh_ViewMode { get { return Page_ViewMode; } set { Page_ViewMode = value; } }
		public bool Fydh_ShowAll { get; set; }
		public int List_SearchMode { get { return Search_Mode; } set { Search_Mode = value; } }
		public string List_SearchSet { get { return Search; } set { Search = value; } }
		public string List_ChildTable_Set { get { return List_Child; } set { List_Child = value; } }
		public bool List_EnableRightMenu { get { return Menu_Enable; } set { Menu_Enable = value; } }
		public bool AE_EnableEdit { get { return Edit_EnableEdt; } set { Edit_EnableEdt = value; } }
		public bool AE_EnableDelete { get { return Edit_EnableDel; } set { Edit_EnableDel = value; } }
		public int List_AutoSum_No { get; set; } = -1;
		public string List_FormatCur_No { get; set; } = "";
		public string List_FormatCur_str { get; set; } = "";
	
		private string msg = "";			//出错或者提示信息
		private string finishScript;		//保存后要执行的脚本

		private bool CanAdd { get { return Edit_EnableAdd || AdminMode; } }
		private bool CanEdit { get { return Edit_EnableEdt || AdminMode; } }
		//ShowBtn_All使可编辑的列表也有删除按钮
		private bool CanDel { get { return Edit_EnableDel || AdminMode || (ShowBtn_All && CanEdit); } }
		private bool CanShow { get { return Show_Enable || AdminMode; } }

		private string Q(string name) { return Page.Request.QueryString[name]; }
		private string F(string name) { return Page.Request.Form[name]; }
		private string Key(string name) { return UniqueID + "_" + name; }

		//////////////////// 数据库 ////////////////////
		private SqlCommand Command(SqlConnection conn, string sql, object[] args)
		{
			SqlCommand cmd = new SqlCommand(sql, conn);
			for (int i = 0; i + 1 < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
			return cmd;
		}

		//args: 参数名,值,参数名,值...
		private DataTable Query(string sql, params object[] args)
		{
			SqlConnection conn = new SqlConnection(ConnStr);
			try
			{
				DataSet ds = new DataSet();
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
				if (schema == null) schema = Query("select * from " + TableName + " where 1=0");
				return schema;
			}
		}

		private Type ColumnType(string col)
		{
			return Schema.Columns.Contains(col) ? Schema.Columns[col].DataType : typeof(string);
		}

		//编辑的字段: Edit_FieldList的"字段 as 标题"，没有设置时为数据表的所有字段，第一个字段是主键
		private List<string[]> fields;
		private List<string[]> Fields
		{
			get
			{
				if (fields != null) return fields;
				fields = new List<string[]>();
				if (Edit_FieldList.Trim() != "")
					foreach (string item in Edit_FieldList.Split(','))
					{
						string t = item.Trim();
						int a = t.ToLowerInvariant().IndexOf(" as ");
						fields.Add(a < 0 ? new string[] { t, t } : new string[] { t.Substring(0, a).Trim(), t.Substring(a + 4).Trim() });
					}
				else
					foreach (DataColumn c in Schema.Columns) fields.Add(new string[] { c.ColumnName, c.ColumnName });
				return fields;
			}
		}

		private string KeyColumn { get { return Fields[0][0]; } }

		//字段格式: 序号|属性|类型|参数...，多个用^分开，返回 序号->各项(不足12项时补空)
		private static Dictionary<int, string[]> ParseFormat(string format)
		{
			Dictionary<int, string[]> list = new Dictionary<int, string[]>();
			foreach (string entry in (format ?? "").Split('^'))
			{
				string[] s = entry.Split('|');
				int n;
				if (!int.TryParse(s[0].Trim(), out n)) continue;
				string[] slots = new string[Math.Max(12, s.Length)];
				for (int i = 0; i < slots.Length; i++) slots[i] = i < s.Length ? s[i] : "";
				list[n] = slots;
			}
			return list;
		}

		private static string[] Slots(string value, int count)
		{
			string[] s = (value ?? "").Split('|');
			string[] slots = new string[Math.Max(count, s.Length)];
			for (int i = 0; i < slots.Length; i++) slots[i] = i < s.Length ? s[i] : "";
			return slots;
		}

		private static int ToInt(string s, int def)
		{
			int n;
			return int.TryParse((s ?? "").Trim(), out n) ? n : def;
		}

		//////////////////// 地址 ////////////////////
		//本页地址，保留其它参数，args: 参数名,值(null为去掉)...
		private string Url(params string[] args)
		{
			NameValueCollection q = new NameValueCollection(Page.Request.QueryString);
			for (int i = 0; i + 1 < args.Length; i += 2)
				if (args[i + 1] == null) q.Remove(args[i]); else q[args[i]] = args[i + 1];
			Encoding enc = Page.Request.ContentEncoding;
			StringBuilder sb = new StringBuilder("?");
			foreach (string k in q.AllKeys)
				if (k != null)
					foreach (string v in q.GetValues(k))
						sb.Append(sb.Length > 1 ? "&" : "").Append(HttpUtility.UrlEncode(k, enc)).Append('=').Append(HttpUtility.UrlEncode(v, enc));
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
			Page.Response.Redirect(url.StartsWith("?") ? Page.Request.Path + url : url);
		}

		private static string Attr(string s) { return HttpUtility.HtmlAttributeEncode(s ?? ""); }
		private static string Js(string s) { return (s ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n"); }
		private static string Text(object v) { return v == null || v is DBNull ? "" : v.ToString(); }

		//////////////////// 处理 ////////////////////
		//画表单时的设置保存在Session中，提交表单时在页面的Load之前恢复，就像服务器控件的视图状态
		private string StateKey { get { return "dtable:" + Page.Request.Path + ":" + UniqueID; } }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (Context.Session == null || (F("submitaddnew") == null && F("submitaddnext") == null && F("dt_filter") == null)) return;
			Hashtable state = Context.Session[StateKey] as Hashtable;
			if (state != null)
				foreach (DictionaryEntry d in state) typeof(dTable).GetProperty((string)d.Key).SetValue(this, d.Value, null);
		}

		private void SaveState()
		{
			if (Context.Session == null) return;
			Hashtable state = new Hashtable();
			foreach (PropertyInfo p in typeof(dTable).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (p.CanRead && p.CanWrite) state[p.Name] = p.GetValue(this, null);
			Context.Session[StateKey] = state;
		}

		//在页面的Load之后处理请求：页面在Load中根据提交的值设置属性
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (!Enabled) return;
			if (Q(Key("img")) != null) StreamImage();
			if (Q(Key("out")) != null && List_Out.StartsWith("Enable")) Export();
			if (Q(Key("del")) != null && CanDel) Delete(Q(Key("del")));
			if (Page.Request.HttpMethod == "POST" && F("dt_filter") == null)
			{
				if (F(Key("gridsave")) != null && List_StyNum == 22) SaveGrid();
				else if (F("submitaddnew") != null || F("submitaddnext") != null) Save();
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
			if (msg != "") output.Write("<div style='color:red'>" + HttpUtility.HtmlEncode(msg) + "</div><script language=javascript>alert('" + Js(msg) + "');</script>");
			if (Q("meditid") != null && CanEdit) RenderForm(output, Q("meditid"));
			else if (Q("addnew") == "true" && CanAdd) RenderForm(output, null);
			else if (Q("mviewid") != null && CanShow) RenderShow(output, Q("mviewid"));
			else if (List_Enable) RenderList(output);
		}

		private void Delete(string key)
		{
			try
			{
				Exec("delete from " + TableName + " where " + KeyColumn + "=@key", "@key", key);
			}
			catch (Exception ex)
			{
				msg = "删除失败:" + ex.Message;
				return;
			}
			Redirect(Url(Key("del"), null));
		}

		//输出数据库中的图片(imagefield)，只输出字段格式中指定的字段和数据表的二进制字段
		private void StreamImage()
		{
			string col = Q(Key("img"));
			bool allowed = ColumnType(col) == typeof(byte[]);
			foreach (string format in new string[] { List_FieldFormat, Show_FieldFormat })
				foreach (string[] f in ParseFormat(format).Values)
					if (f[2] == "imagefield" && f[3] == col) allowed = true;
			if (!allowed) return;
			DataTable dt = Query("select " + col + " from " + TableName + " where " + KeyColumn + "=@key", "@key", Q(Key("key")));
			HttpResponse response = Page.Response;
			response.Clear();
			if (dt.Rows.Count > 0 && dt.Rows[0][0] is byte[])
			{
				byte[] b = (byte[])dt.Rows[0][0];
				response.ContentType = b.Length > 3 && b[0] == 'G' ? "image/gif" : b.Length > 3 && b[1] == 'P' ? "image/png" : "image/jpeg";
				response.BinaryWrite(b);
			}
			response.End();
		}
	}
}
