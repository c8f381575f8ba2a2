/*
 * Sets up the demo menu and a read-only dTable list of 订单查询 with the detail view off. Each
 * displayed column gets its own .NET format string or HTML wrapper.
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
	/// OrderQueryPage 的摘要说明。
	/// </summary>
	public class OrderQueryPage : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

       
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			//和DTable没什么关系，用来做Dmneu演示
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";//打开方式
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";//采用目录表中的什么分类

			
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="订单查询";
			DTable1.List_SQL="select 客户id,订购日期,到货日期,发货日期,运货费,货主名称,货主城市 from 订单查询";
			DTable1.Show_Enable=false;
			// Positions follow List_SQL. 1 is 订购日期 as yy/MM/dd, so 2005-03-07 shows as 05/03/07. 2
			// is 到货日期 as MM-dd, 3 is 发货日期 as a short date, and 4 is 运货费 as currency with two
			// decimals. 5 wraps 货主名称 in red, and 6 wraps 货主城市 in brackets inside a link.
			DTable1.List_FieldFormat="1||custom|{0:yy/MM/dd}||||^2||custom|{0:MM-dd}||||^3||custom|{0:d}||||^4||custom|{0:c2}||||^5||custom|<font color=red>{0}</font>||||^6||custom|<a href=#>[{0}]</a>||||";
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
