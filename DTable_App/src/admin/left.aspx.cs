/*
 * Left-frame admin menu. A loginOut=true request clears the three admin session keys, sends
 * mainFrame to the login page and stops. Any other request runs the admin check and lists the 后台管理
 * menu items, opening their links in mainFrame.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		left 的摘要说明。
	/// </summary>
	public class left : System.Web.UI.Page {
		protected dmenu.Dmenu Dmenu1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			// The comparison is exact, so loginOut=True does not log out.
			if (sharecode.GetQueryStringValue("loginOut") == "true") {
				HttpContext.Current.Session[sharecode.strAdminSName] = null;
				HttpContext.Current.Session[sharecode.strAdminQxSName] = null;
				HttpContext.Current.Session[sharecode.strSuperAdminSName] = null;
				this.Page.Response.Write("<script language=javascript>window.open('admin_login.aspx','mainFrame','');document.location.replace('about:blank');</script>");
				// Ending here stops the admin check and menu setup from running after a logout.
				this.Page.Response.End();
			}
			sharecode.CheckAdmin();
			Dmenu1.Data_DataconnectString=sharecode.ConnStr;
			Dmenu1.Sty_UrlTarget = "mainFrame";
			Dmenu1.List_restriction="menu_lb='后台管理'";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
