/*
 * Builds an employee list whose look the visitor chooses. The query string parameters style,
 * aelist, showradio, showcheckbox and searchmode are each saved as 100-day cookies, and when a
 * parameter is absent its cookie is read back before being applied to DTable1. The code then
 * rebuilds the remaining query string so every generated link keeps the visitor's other
 * parameters. Finally it fills Label1 with buttons and drop-downs that reload the page with one
 * setting changed. The sharecode helpers supply the connection string and the session, query
 * string and cookie lookups, and their results are compared against the empty string throughout.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;

namespace DTable_App.DTable_Test
{
	/// <summary>
	///EmployeeListStylePage 的摘要说明。
	/// </summary>
	public class EmployeeListStylePage : System.Web.UI.Page
	{
    protected System.Web.UI.WebControls.Label Label1;
    protected dmenu.Dmenu Dmenu1;
    protected dtable.dTable DTable1;
    
		private void Page_Load(object sender, System.EventArgs e)
		{
		  Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
		  Dmenu1.Sty_UrlTarget="_self";
		  Dmenu1.List_restriction="menu_lb='dtable4.0示例'";    


      // When the session value mydtable_user equals a fixed name, delete, show and list are
      // switched on. Edit_EnableEdt is set true again below for every visitor, so only the other
      // three flags depend on this check.
      if (DTable_Test.sharecode.GetSessionValue("mydtable_user") == "garravex")
      {
        DTable1.Edit_EnableDel = true;
        DTable1.Edit_EnableEdt = true;
        DTable1.Show_Enable = true;
        DTable1.List_Enable = true;
      }

      DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;
      DTable1.List_SQL = "select 雇员id,姓氏 + 名字 as 姓名,职务,尊称,出生日期,城市,分机,照片 from 雇员 order by 雇员id desc";
      DTable1.TableName = "雇员";
      DTable1.Edit_EnableAdd = true;
      DTable1.Edit_EnableEdt = true;
      DTable1.Menu_Enable = true;
      DTable1.Page_Size = 5;

      DTable1.List_Child = "select 订单id,订购日期,到货日期,运货费,货主名称,货主城市,货主地区,货主邮政编码,货主国家,雇员ID from 订单 where [雇员ID]|click.aspx?mid=|_blank";//子表定义，新的子表格式：select 字段列表 from 子表名 where [子表字段] | 子表链接地址[子表所要提取的字段序号][提取的地址代号] | 打开窗口方式
      // Entries in these format strings are split by '^' and begin with a position counted from
      // zero in Edit_FieldList. Here 13 is 上级, filled from the lookup query; the entry appended
      // further down with 14 is 照片.
      DTable1.Edit_FieldFormat = "13||dbselectvalue|select 雇员id,姓氏 + 名字 as 姓名 from 雇员||||";
      DTable1.Edit_FieldList = "雇员ID,姓氏,名字,职务,尊称,出生日期,雇用日期,城市,地区,邮政编码,国家,家庭电话,分机,上级,照片,地址,备注";
      // The query ends at '雇员id=' with no value, so it is only complete once a record id is put
      // after it.
      DTable1.Show_SQL = "select 雇员id,姓氏 + 名字 as 姓名,职务,尊称,出生日期,雇用日期,地址,城市,地区,邮政编码,国家,家庭电话,分机,照片,备注 from 雇员 where 雇员id=";
      // Here the position counts through Show_SQL's columns, where 13 is 照片, paired with the
      // images/minipicture/ and images/ paths.
      DTable1.Show_FieldFormat = "13||urlimage|images/minipicture/|images/|||";
      DTable1.Edit_Miniature_Width = 50;//使得添加或编辑时上传的图片自动转化为指定尺寸的缩微图
      DTable1.Edit_Miniature_Height = 50;

      DTable1.List_Child_Click = "2|1|showchildclick|子表点击演示^4|5|showchildclick|";

      // The leading '^' is what makes this a separate entry after the 13 entry already set.
      DTable1.Edit_FieldFormat += "^14||urlfile|images/||images/minipicture/||";
      // Counting List_SQL's columns from zero, 7 is 照片.
      DTable1.List_FieldFormat = "7||urlimage|images/minipicture/|images/|||";

     


      // Every setting below follows the same order. A query string value wins and is stored in a
      // cookie that expires 100 days from today; otherwise a saved cookie is used; otherwise
      // DTable1 keeps its default. For example, ?scbt=1 turns on the double header now and on
      // later visits without the parameter.
      if(DTable_Test.sharecode.GetQueryStringValue("scbt") != "") 
      {
      Response.Cookies["scbt"].Value = DTable_Test.sharecode.GetQueryStringValue("scbt");
      Response.Cookies["scbt"].Expires=DateTime.Today.AddDays(100);
      // Two '^'-separated header groups, each a run of column numbers ending in an '@' caption.
      DTable1.List_DoubleTitle = "|1|2|3|@个人信息^|5|6|@双层表头2";
      }
      else if(DTable_Test.sharecode.GetCookieValue("scbt") != "") DTable1.List_DoubleTitle = "|1|2|3|@个人信息^|5|6|@双层表头2";

      if(DTable_Test.sharecode.GetQueryStringValue("style")!="")
      {
        Response.Cookies["style"].Value = DTable_Test.sharecode.GetQueryStringValue("style");
        Response.Cookies["style"].Expires=DateTime.Today.AddDays(100);
        // A value that is not an integer, such as style=abc, makes Convert.ToInt32 throw a
        // FormatException.
        DTable1.List_StyNum = Convert.ToInt32(DTable_Test.sharecode.GetQueryStringValue("style").ToString());
      }
      else if(DTable_Test.sharecode.GetCookieValue("style")!="") DTable1.List_StyNum = Convert.ToInt32(DTable_Test.sharecode.GetCookieValue("style").ToString());

		  if (DTable_Test.sharecode.GetQueryStringValue("aelist") != "") 
      {
        Response.Cookies["aelist"].Value = DTable_Test.sharecode.GetQueryStringValue("aelist");
        Response.Cookies["aelist"].Expires = DateTime.Today.AddDays(100);
        // Only "2" selects the table edit layout. Any other value, such as "1" from the
        // single-column button, turns it off.
        if (DTable_Test.sharecode.GetQueryStringValue("aelist") == "2") DTable1.Edit_Sty_Table = true;
        else DTable1.Edit_Sty_Table = false;
      }
      else if (DTable_Test.sharecode.GetCookieValue("aelist") != "")
      {
        if (DTable_Test.sharecode.GetCookieValue("aelist") == "2") DTable1.Edit_Sty_Table = true;
        else DTable1.Edit_Sty_Table = false;
      }
      
		  // The order of precedence is radio query, then checkbox query, then radio cookie, then
		  // checkbox cookie. Any value other than "true" clears List_NumCol.
		  if(DTable_Test.sharecode.GetQueryStringValue("showradio")!="") 
      {
        Response.Cookies["showradio"].Value = DTable_Test.sharecode.GetQueryStringValue("showradio");
        Response.Cookies["showradio"].Expires=DateTime.Today.AddDays(100);
        if(DTable_Test.sharecode.GetQueryStringValue("showradio")=="true") 
        {
          // Choosing one mode blanks the other mode's cookie, so a later request without
          // parameters does not fall back to the mode just replaced.
          Response.Cookies["showcheckbox"].Value="";
          DTable1.List_NumCol = "radio||||||||";
        }
        else DTable1.List_NumCol = "";
      }
      else if(DTable_Test.sharecode.GetQueryStringValue("showcheckbox")!="") 
      {
        Response.Cookies["showcheckbox"].Value = DTable_Test.sharecode.GetQueryStringValue("showcheckbox");
        Response.Cookies["showcheckbox"].Expires=DateTime.Today.AddDays(100);
        if(DTable_Test.sharecode.GetQueryStringValue("showcheckbox")=="true") 
        {
          DTable1.List_NumCol = "checkbox||||||||";
          Response.Cookies["showradio"].Value="";
        }
        else DTable1.List_NumCol = "";
      }
      else if(DTable_Test.sharecode.GetCookieValue("showradio")!="") 
      {
        if(DTable_Test.sharecode.GetCookieValue("showradio")=="true") 
        {
          Response.Cookies["showcheckbox"].Value="";
          DTable1.List_NumCol = "radio||||||||";
        }
        else DTable1.List_NumCol = "";
      }
      else if(DTable_Test.sharecode.GetCookieValue("showcheckbox")!="") 
      {
        if(DTable_Test.sharecode.GetCookieValue("showcheckbox")=="true") 
        {
          Response.Cookies["showradio"].Value="";
          DTable1.List_NumCol = "checkbox||||||||";
        }
        else DTable1.List_NumCol = "";
      }

      // This stays empty unless search mode 3 or 4 is in effect. In that case it holds a button
      // that calls showdtablesearchlay; the drop-down below labels 3 and 4 as the hidden modes.
      string showdtablesearchlayinput = "";
      if(DTable_Test.sharecode.GetQueryStringValue("searchmode") != "") 
      {
        Response.Cookies["searchmode"].Value = DTable_Test.sharecode.GetQueryStringValue("searchmode");
        Response.Cookies["searchmode"].Expires=DateTime.Today.AddDays(100);
        DTable1.Search_Mode = Convert.ToInt32(DTable_Test.sharecode.GetQueryStringValue("searchmode"));
      }
      else if(DTable_Test.sharecode.GetCookieValue("searchmode") != "") DTable1.Search_Mode = Convert.ToInt32(DTable_Test.sharecode.GetCookieValue("searchmode"));

      if(DTable1.Search_Mode == 3 || DTable1.Search_Mode == 4) showdtablesearchlayinput = "<input type='button' onClick=showdtablesearchlay(); value='调出内置查询'>";

      // Four '^'-separated search entries, each a column name with a type suffix, then a caption
      // and an operator.
      DTable1.Search = "姓氏_dtablestring|姓|like^出生日期_dtabletime|生日|=^城市_dtablestring|城市|like^分机_dtablenumeric|分机|=";
     
      // otherquery is the raw query string minus the five settings handled above, so each link can
      // add one setting and keep the rest. Example: foo=1&style=3 becomes foo=1& after the
      // replace, then &foo=1& after the '&' prefix, and ?style=5 plus that gives ?style=5&foo=1&.
      string otherquery = Request.QueryString.ToString();
      if(otherquery != "" && DTable_Test.sharecode.GetQueryStringValue("style").ToString() != "") otherquery = otherquery.Replace("style="+DTable_Test.sharecode.GetQueryStringValue("style").ToString(), "");
      if(otherquery != "" && DTable_Test.sharecode.GetQueryStringValue("aelist").ToString() != "") otherquery = otherquery.Replace("aelist="+DTable_Test.sharecode.GetQueryStringValue("aelist").ToString(), "");
      if(otherquery != "" && DTable_Test.sharecode.GetQueryStringValue("showradio").ToString() != "") otherquery = otherquery.Replace("showradio="+DTable_Test.sharecode.GetQueryStringValue("showradio").ToString(), "");
      if(otherquery != "" && DTable_Test.sharecode.GetQueryStringValue("showcheckbox").ToString() != "") otherquery = otherquery.Replace("showcheckbox="+DTable_Test.sharecode.GetQueryStringValue("showcheckbox").ToString(), "");
      if(otherquery != "" && DTable_Test.sharecode.GetQueryStringValue("searchmode").ToString() != "") otherquery = otherquery.Replace("searchmode="+DTable_Test.sharecode.GetQueryStringValue("searchmode").ToString(), "");
      // Substring is reached only for a non-empty string, because the first test short-circuits.
      if(otherquery != "" && otherquery.Substring(0,1).IndexOf("&") < 0) otherquery = "&" + otherquery;
      // Apostrophes become %27 and the whole string is HTML-attribute encoded, because it is
      // spliced into single-quoted onClick and value attributes below.
      otherquery = HttpUtility.HtmlAttributeEncode(otherquery.Replace("'", "%27"));
      
      // A meditid or addnew parameter marks the edit or add view, which gets back, single-column
      // and double-column buttons. Those buttons send aelist=1 or aelist=2, which the aelist
      // branch above maps to Edit_Sty_Table false or true.
      if(DTable_Test.sharecode.GetQueryStringValue("meditid") != "" || DTable_Test.sharecode.GetQueryStringValue("addnew") != "")
      {              
      Label1.Text = " <input type='button' onClick=window.open('?','_self',''); value='返回记录列表'> <input type='button' onClick=window.open('?aelist=1" + otherquery + "','_self',''); value='单列显示'> <input type='button' onClick=window.open('?aelist=2" + otherquery + "','_self',''); value='双列显示'> ";    
      }
      else
      {     
      Label1.Text = " <select name='menu12' onChange=MM_jumpMenu('_self',this,0)><option value='?"+otherquery+"'>请选择行首显示风格</option><option value='?showradio=true"+otherquery+"'>单选按钮</option><option value='?showcheckbox=true"+otherquery+"'>复选按钮</option></select> <select name='menu123' onChange=MM_jumpMenu('parent',this,0)><option value='?searchmode=0"+otherquery+"'>选择查询内置表单的模式</option><option value='?searchmode=1"+otherquery+"'>自动模式</option><option value='?searchmode=2"+otherquery+"'>高级模式</option><option value='?searchmode=3"+otherquery+"'>隐藏的自动模式</option><option value='?searchmode=4"+otherquery+"'>隐藏的高级模式</option> "+showdtablesearchlayinput;   
      }

      // Appended in both views: the add-record button and the table style menu, whose values 0 to
      // 21 feed the style branch above.
      Label1.Text += " <input type='button' onClick=window.open('?addnew=true','_self',''); value='添加记录'> <select name='menu1' onChange=MM_jumpMenu('_self',this,0)><option value='?"+otherquery+"'>请选择数据表风格</option><option value='?style=0"+otherquery+"'>表格默认风格</option><option value='?style=1"+otherquery+"'>List_StyNum=1 细线经典表格</option><option value='?style=2"+otherquery+"'>List_StyNum=2 细线浅灰</option><option value='?style=3"+otherquery+"'>List_StyNum=3 沙黄</option><option value='?style=4"+otherquery+"'>List_StyNum=4 高对比黑白</option><option value='?style=5"+otherquery+"'>List_StyNum=5 亮绿</option><option value='?style=6"+otherquery+"'>List_StyNum=6 亮海蓝</option><option value='?style=7"+otherquery+"'>List_StyNum=7 亮蓝灰</option><option value='?style=8"+otherquery+"'>List_StyNum=8 深海军蓝</option><option value='?style=9"+otherquery+"'>List_StyNum=9 浅橄榄绿</option><option value='?style=10"+otherquery+"'>List_StyNum=10 浅月亮绿</option><option value='?style=11"+otherquery+"'>List_StyNum=11 彩蓝表格</option><option value='?style=12"+otherquery+"'>List_StyNum=12 浅灰表格</option><option value='?style=13"+otherquery+"'>List_StyNum=13 沙黄表格</option><option value='?style=14"+otherquery+"'>List_StyNum=14 高对比黑白表格</option><option value='?style=15"+otherquery+"'>List_StyNum=15 亮绿表格</option><option value='?style=16"+otherquery+"'>List_StyNum=16 亮海蓝表格</option><option value='?style=17"+otherquery+"'>List_StyNum=17 亮蓝灰表格</option><option value='?style=18"+otherquery+"'>List_StyNum=18 深海军蓝表格</option><option value='?style=19"+otherquery+"'>List_StyNum=19 浅橄榄绿表格</option><option value='?style=20"+otherquery+"'>List_StyNum=20 浅月亮绿表格</option><option value='?style=21"+otherquery+"'>List_StyNum=21 数据表格式</option></select>";

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
