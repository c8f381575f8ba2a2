/*
 * Lists mydtable posts with a null 父id and a three-field search. The lb query value chooses
 * Search_Mode, and the choice is kept in a cookie.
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
	/// SearchModeDemo 的摘要说明。
	/// </summary>
	public class SearchModeDemo : System.Web.UI.Page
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
			 DTable1.Search="主题_dtablestring|主题|like^内容_dtablestring|内容|like^日期_dtabletime|发布日期|=";

			 string lb=sharecode.GetQueryStringValue("lb");
			 // A non-empty lb is parsed with int.Parse, which throws on non-numeric text. It is
			 // stored in a cookie with no expiry set, so the cookie lasts only for the browser
			 // session.
			 if (lb.Length>0)
			 {
				 DTable1.Search_Mode=int.Parse(lb);
				 // Only this branch writes the cookie, so the cookie branch reads back the last lb
				 // given. With neither present, the mode falls back to 1.
				 this.Page.Response.Cookies["search_mode"].Value=lb;
			 }
			 else if (sharecode.GetCookieValue("search_mode")!="")
				 DTable1.Search_Mode=int.Parse(sharecode.GetCookieValue("search_mode"));
			 else
				 DTable1.Search_Mode=1;
			 DTable1.Menu_Enable=true;
			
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
