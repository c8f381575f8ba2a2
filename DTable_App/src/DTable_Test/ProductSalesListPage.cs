/*
 * Sets up the demo menu, with open and closed node images taken from menu table fields, and a
 * 20-row dTable list of [1997年产品销售额]. Column 3 is rendered conditionally, a checkbox number column
 * is added, a double-click handler is set, and editing is on for all visitors.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// ProductSalesListPage 的摘要说明。
	/// </summary>
	public class ProductSalesListPage : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{

			//和DTable没什么关系，用来做Dmneu演示
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";//打开方式
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";//采用目录表中的什么分类
			Dmenu1.List_OpenedImgFieldName="menu_openimg";
			Dmenu1.List_ClosedImgFieldName="menu_closeimg";


			//---------------
			//演示例子程序开始
			//---------------
			DTable1.ConnStr=sharecode.DataconnectString;
			// The square brackets are needed because the table name starts with a digit.
			DTable1.TableName="[1997年产品销售额]";
			DTable1.List_SQL="select * from [1997年产品销售额]";
			DTable1.Page_Size=20;
			// Column 3 is read as an int and compared with 1000 using >=. The value is rendered
			// through one of the two templates that follow, a ￥ form or a red struck-through form.
			DTable1.List_FieldFormat="3||condition|1000@@int|>=|￥@@|<font color=red><STRIKE>@@</strike></font>|";
			DTable1.List_StyNum=4;
			DTable1.Edit_EnableEdt=true;
			DTable1.List_DBClick="thedbclick@@4";
			// Checkbox row-number column; the last slot sets the column's title text.
			DTable1.List_NumCol="checkbox||3|||||Checkbox的title";
			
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
