/*
 * Lists the mestbl table with aliased column captions, newest id first. Extra rights are granted
 * only to one session user. Unlike the other pages, this page uses a literal connection string of
 * its own rather than sharecode's.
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
	///MessageBoardListPage 的摘要说明。
	/// </summary>
	public class MessageBoardListPage : System.Web.UI.Page
	{
	  protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
      // Edit, delete, show and list are switched on only when the session value mydtable_user
      // equals a fixed name; other visitors keep DTable1's defaults.
      if (DTable_Test.sharecode.GetSessionValue("mydtable_user") == "garravex")
      {
        DTable1.Edit_EnableDel = true;
        DTable1.Edit_EnableEdt = true;
        DTable1.Show_Enable = true;
        DTable1.List_Enable = true;
      }

		  // This connection string is written out here, so changing sharecode.DataconnectString
		  // does not affect this page.
		  DTable1.ConnStr = "data source=localhost;integrated security=sspi;initial catalog=dtable";
		  DTable1.List_SQL = "select id,subject as 主题,name as 发布人,mesdate as 发布时间 from mestbl order by id desc";
		  DTable1.TableName = "mestbl";
			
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
