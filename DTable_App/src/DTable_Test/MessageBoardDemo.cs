/*
 * Shows mydtable posts whose 父id is 0 or null, pinned rows first and then newest. The 内容 and 置顶
 * columns get hiddenfield settings.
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
	/// MessageBoardDemo 的摘要说明。
	/// </summary>
	public class MessageBoardDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			 Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			 Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 DTable1.ConnStr=sharecode.DataconnectString;
			 DTable1.TableName="mydtable";
			 // The where clause keeps only rows whose 父id is 0 or null. Ordering by 置顶 desc and
			 // then xx_id desc puts higher 置顶 values first.
			 DTable1.List_SQL="select xx_id,主题,内容,发布人,日期,置顶 from mydtable where (父id=0 or 父id is null) order by 置顶 desc,xx_id desc";
			 // Positions 1, 2 and 5 line up with 主题, 内容 and 置顶. The text segment passes 100 and 2
			 // as its slot values.
			 DTable1.List_FieldFormat="1||text|100|2|||^2||hiddenfield|||||^5||hiddenfield|||||";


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
