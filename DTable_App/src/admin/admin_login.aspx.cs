/*
 * Admin login that uses a six-character check code. The first load makes the code, shows it in
 * L_yzm and stores it in the session as Admin_yzm. The button then compares the code, filters and
 * length-checks the inputs, verifies them, and tells the frameset to load the menu.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	/// <summary>
	///	admin_login 的摘要说明。
	/// </summary>
	public class Admin_login : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox Admin_User;
		protected System.Web.UI.WebControls.TextBox Admin_Pw;
		protected System.Web.UI.WebControls.TextBox Admin_yzm;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label L_yzm;
	
		private void Page_Load(object sender, System.EventArgs e) {
			// The code is made only on the first load, so a postback compares against the code the
			// user was actually shown.
			if (!this.Page.IsPostBack) {
				string yzm = sharecode.GetRndPassword(6);
				L_yzm.Text = yzm;
				HttpContext.Current.Session["Admin_yzm"]=yzm;
			}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);	
		}
		#endregion
		private void Button1_Click(object sender, System.EventArgs e) {
			string user=Admin_User.Text;
			string pw=Admin_Pw.Text;
			string inYzm=Admin_yzm.Text;
			string strYzm=sharecode.GetSessionValue("Admin_yzm");
			// This is an exact, case-sensitive comparison with the stored code.
			if (inYzm!=strYzm)
				sharecode.OutMsgBox("验证码没有通过,请重新刷新页面再登录",true);
			//过滤URL非法字段
			user=user.Replace("'","").Replace("--","").Replace(";","").Replace(" ","");
			pw=pw.Replace("'","").Replace("--","").Replace(";","").Replace(" ","");
			// Filtering happens first, so the 5–25 range counts what remains: "ad min;" becomes
			// admin, which is five characters and passes.
			if (user.Length<5||user.Length>25)
				sharecode.OutMsgBox("请重新输入用户名",true);
			if (pw.Length<5||pw.Length>25)
				sharecode.OutMsgBox("请重新输入密码",true);
			if (!sharecode.CheckAdminLogin(user,pw))
				sharecode.OutMsgBox("用户名或密码没有通过验证",true);
			// Clears the stored code once the credentials have passed.
			HttpContext.Current.Session["Admin_yzm"]=null;
			// Points the left frame at left.aspx, which builds the admin menu, and then ends the
			// response.
			this.Page.Response.Write(@"<script language=javascript>top.leftFrame.document.location.replace('left.aspx');alert('登录成功,请选择左侧管理项');</script>");
			this.Page.Response.End();
		}
	}
}
