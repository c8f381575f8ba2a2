/*
 * Points Dmenu1 and DTable1 at the shared sharecode connection string and narrows the menu to one
 * menu_lb category. DTable1 gets only its connection here, so anything else it shows comes from
 * the page markup.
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
	///ConnectionOnlyPageAlt 的摘要说明。
	/// </summary>
	public class ConnectionOnlyPageAlt : System.Web.UI.Page
	{
	  protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;


		private void Page_Load(object sender, System.EventArgs e)
		{
      Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
      Dmenu1.Sty_UrlTarget="_self";
      Dmenu1.List_restriction="menu_lb='dtable4.0示例'";
		  // Only ConnStr is set, so DTable1 keeps its default table and query settings.
		  DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;

		}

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
	}
}
