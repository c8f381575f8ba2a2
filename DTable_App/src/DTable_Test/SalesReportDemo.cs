/*
 * Shows the [1997年产品销售额] data twenty rows per page with style 4. It adds an autosum column given
 * ￥, search mode 3 over two text fields, the menu, and editing and adding.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// SalesReportDemo 的摘要说明。
	/// </summary>
	public class SalesReportDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
            Dmenu1.Data_DataconnectString = sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 DTable1.ConnStr=sharecode.DataconnectString;
			 // The name is bracketed because it starts with a digit, which SQL requires to be
			 // delimited.
			 DTable1.TableName="[1997年产品销售额]";
			 DTable1.List_SQL="select * from [1997年产品销售额]";
			 DTable1.Page_Size=20;
			 // Because List_SQL is select *, the column that 3 lines up with follows the table's
			 // own column order.
			 DTable1.List_FieldFormat="3||autosum|￥|||||";
			 DTable1.List_StyNum=4;

			 DTable1.Search_Mode=3;
			 DTable1.Search="产品名称_dtablestring|产品|like^发货季度_dtablestring|发货季度|like";
			 DTable1.Menu_Enable=true;
			 DTable1.Edit_EnableEdt=true;
			 DTable1.Edit_EnableAdd=true;
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
