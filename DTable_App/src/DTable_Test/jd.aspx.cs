/*
 * Lists six columns of the 客户 table next to the category-limited menu, using the shared sharecode
 * connection string. No edit options are turned on.
 */
using System;
using System.Data.SqlClient;

namespace DTable_App.DTable_Test
{
	/// <summary>
	///jd 的摘要说明。
	/// </summary>
	public class jd : System.Web.UI.Page
	{
	  protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
    
			Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

      DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;

      DTable1.TableName = "客户";
      // The query has no order by clause, so the row order is whatever the database returns.
      DTable1.List_SQL = "select 客户_id,公司名称,联系人姓名,联系人职务,城市,电话  from 客户";
  
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
    
	}
}
