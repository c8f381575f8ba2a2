/*
 * Sets up the demo menu and a list of top-level mydtable posts, with pinned posts first and then
 * newest first. Content and the pin flag are hidden, and pinned rows are marked in red in the
 * number column.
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
	/// list008 .
	/// </summary>
	public class list008 : System.Web.UI.Page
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
			DTable1.TableName="mydtable";
			// Rows with 父id 0 or NULL count as top-level. Sorting 置顶 descending puts pinned rows
			// above the rest.
			DTable1.List_SQL="select xx_id,主题,内容,发布人,日期,置顶 from mydtable where (父id=0 or 父id is null) order by 置顶 desc,xx_id desc";
			DTable1.ShowBtn_All=true;
			// Column 1 (主题) uses text format with 100 and 2. Column 2 (内容) and column 5 (置顶) are
			// hidden in the list.
			DTable1.List_FieldFormat="1||text|100|2|||^2||hiddenfield|||||^5||hiddenfield|||||";
			//置顶栏目变红色
			DTable1.List_NumCol="condition||5|true@@boolean|=|<font color=red>置顶</font>||";
			DTable1.List_StyNum=6;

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
