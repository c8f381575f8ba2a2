/*
 * Lists 雇员 rows with editing and deleting enabled, and sets List_RowEditAuth to a column position
 * and a text value.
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
	/// RowEditAuthDemo 的摘要说明。
	/// </summary>
	public class RowEditAuthDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			 Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			 Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 DTable1.ConnStr=sharecode.DataconnectString;
			 DTable1.TableName="雇员";
			 DTable1.List_SQL="select 雇员ID,姓氏,名字,职务,尊称  from 雇员 order by 雇员ID desc";
			 // The 1 lines up with 姓氏, the second column of List_SQL counting from zero, and 张 is
			 // the value after the pipe. Changing the select order shifts which column 1 refers
			 // to.
			 DTable1.List_RowEditAuth="1|张";
			 DTable1.Edit_EnableDel=true;
			 DTable1.Edit_EnableEdt=true;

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
