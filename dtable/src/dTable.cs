namespace dtable
{
	using System;
	using System.ComponentModel;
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
	}
}
