/*
 * Renders 雇员 rows through HTML templates for the header row and two row variants, plus text above
 * and below the table.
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
	/// TemplateHeaderFooterDemo 的摘要说明。
	/// </summary>
	public class TemplateHeaderFooterDemo : System.Web.UI.Page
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
			 // The title has five header cells, one for each cell in the row templates. Keep the
			 // counts equal when adding a column.
			 DTable1.List_Templ_Title="<tr align='center'><th bordercolor='#FF0000' scope='col'>No.</th><th bordercolor='#000099' bgcolor='#CCCCCC' scope='col'>姓氏</th><th bordercolor='#660000' bgcolor='#33CCFF' scope='col'>名字</th><th bordercolor='#006500' bgcolor='#FFCC99' scope='col'>职务</th><th bordercolor='#FF9900' bgcolor='#9999FF' scope='col'>尊称</th></tr>";
			 // @@no@@ fills the first cell, and @@fieldvalue1@@ to @@fieldvalue4@@ line up with
			 // 姓氏, 名字, 职务 and 尊称. 雇员ID at position 0 is not shown.
			 DTable1.List_Templ_Tr1="<tr align='center' bgcolor=#ffffff><td bordercolor='#FF0000' >@@no@@</td><td bordercolor='#000099' bgcolor='#CCCCCC' >@@fieldvalue1@@</td><td bordercolor='#660000'>@@fieldvalue2@@</td><td bordercolor='#006500'>@@fieldvalue3@@</td><td bordercolor='#FF9900' >@@fieldvalue4@@</td></tr>";
			 // Has the same cells as Tr1 and differs only in background colours and scope
			 // attributes.
			 DTable1.List_Templ_Tr2="<tr align='center' bgcolor=#999999><td bordercolor='#FF0000' scope='col'>@@no@@</td><td bordercolor='#000099' bgcolor='#f6f6f6' scope='col'>@@fieldvalue1@@</td><td bordercolor='#660000' bgcolor='#33CCFF' scope='col'>@@fieldvalue2@@</td><td bordercolor='#006500' bgcolor='#FFCC99' scope='col'>@@fieldvalue3@@</td><td bordercolor='#FF9900' bgcolor='#9999FF' scope='col'>@@fieldvalue4@@</td></tr>";
			 DTable1.List_Templ_Top="<font color=red size=3>DTable示例: 使用模板设置页眉和页脚</font><hr height=1>";
			 // The time is read with DateTime.Now when the page loads, so it changes on every
			 // request and follows the server's culture format.
			 DTable1.List_Templ_Bottom="<hr height=1><div align=right>"+System.DateTime.Now.ToString()+"</div>";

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
