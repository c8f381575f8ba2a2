/*
 * Lists mydtable posts with a null 父id and lets the algin query value pick a pager set-up. A chain
 * of exact string comparisons sets Page_Align, Page_Pos, Page_ViewMode or the four Page_Html
 * labels.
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
	/// PagingStyleDemo 的摘要说明。
	/// </summary>
	public class PagingStyleDemo : System.Web.UI.Page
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
			 DTable1.List_SQL="select xx_id,主题,发布人,日期 from mydtable where 父id is null order by xx_id desc";


			 // A missing or unmatched value leaves every paging property at the control's own
			 // defaults. Matching is case-sensitive.
			 string algin=sharecode.GetQueryStringValue("algin");
			 
			 if (algin=="left")
			 {
				 DTable1.Page_Align="left";
				 DTable1.Page_Pos=2;
			 }
			 else if (algin=="right")
			 {
				 DTable1.Page_Align="right";
				 DTable1.Page_Pos=2;
			 }
			 else if (algin=="center")
			 {
				 DTable1.Page_Align="center";
				 DTable1.Page_Pos=2;
			 }
			 else if (algin=="text")
			 {
				 DTable1.Page_Align="";
				 DTable1.Page_Pos=2;
				 // Besides clearing the alignment, this branch replaces the first, last,
				 // previous-ten and next-ten pager labels with bracketed text.
				 DTable1.Page_Html_F="[首页]";
				 DTable1.Page_Html_E="[末页]";
				 DTable1.Page_Html_P="[前十页]";
				 DTable1.Page_Html_N="[后十页]";
			 }
			 else if (algin=="ioc")
			 {
				 // The ioc and topdow branches end with identical settings: Page_Align empty and
				 // Page_Pos 2.
				 DTable1.Page_Align="";
				 DTable1.Page_Pos=2;
			 }
			 else if (algin=="top")
			 {
				 DTable1.Page_Align="";
				 // The top, dow and topdow keys map to Page_Pos 0, 1 and 2 respectively.
				 DTable1.Page_Pos=0;
			 }
			 else if (algin=="dow")
			 {
				 DTable1.Page_Align="";
				 DTable1.Page_Pos=1;
			 }
			 else if (algin=="topdow")
			 {
				 DTable1.Page_Align="";
				 DTable1.Page_Pos=2;
			 }
			 else if (algin=="1")
				 DTable1.Page_ViewMode=1;
			 else if (algin=="2")
			 {
				 // View modes 2 and 3 set the same four labels, using previous-page and next-page
				 // text rather than the ten-page text of the text branch.
				 DTable1.Page_ViewMode=2;
				 DTable1.Page_Html_F="[首页]";
				 DTable1.Page_Html_E="[末页]";
				 DTable1.Page_Html_P="[前页]";
				 DTable1.Page_Html_N="[后页]";
			 }

			 else if (algin=="3")
			 {
				 DTable1.Page_ViewMode=3;
				 DTable1.Page_Html_F="[首页]";
				 DTable1.Page_Html_E="[末页]";
				 DTable1.Page_Html_P="[前页]";
				 DTable1.Page_Html_N="[后页]";
			 }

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
