/*
 * Serves the login form. On the first display it fills the name box from the userid query string
 * or from saved cookies, and places a six-character code both in the read-only yzm box and in
 * Session["login_yzm"]. On submit, login_send_Click checks the lengths, compares the posted code
 * with the session copy and calls sharecode.CheckUserLogin. It then clears the code, optionally
 * stores cookies, and redirects.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data.SqlClient;

namespace DTable_App.register
{
	/// <summary>
	/// login 的摘要说明。
	/// </summary>
	public class login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox yhm;
		protected System.Web.UI.WebControls.TextBox mm;
		protected System.Web.UI.WebControls.Button login_send;
		protected System.Web.UI.WebControls.TextBox yzm;
		

	
		#region Web 窗体设计器生成的代码
		//
        // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
        //
		protected override void OnInit(EventArgs e)
		{	
			
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.login_send.Click += new System.EventHandler(this.login_send_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// reg.aspx sends new users here with userid set, and that value wins over any
				// saved cookie.
				if (sharecode.GetQueryStringValue("userid")!="")
				{
					yhm.Text=sharecode.GetQueryStringValue("userid");
				}
				else
				{
					if (sharecode.GetCookieValue(sharecode.strUserNameCookieName)!="") yhm.Text=sharecode.GetCookieValue(sharecode.strUserNameCookieName);
					// The saved value goes into the value attribute rather than Text. It is the
					// 32-character MD5 hex string written by login_send_Click.
					if (sharecode.GetCookieValue(sharecode.strPassWordCookieName)!="") mm.Attributes.Add("value",sharecode.GetCookieValue(sharecode.strPassWordCookieName));	
				}
				
				//生成验证码
				string strYzm=sharecode.GetRndPassword(6);
				yzm.Text=strYzm;
				yzm.ReadOnly=true;
				// The click handler compares the posted yzm text against this session copy.
				System.Web.HttpContext.Current.Session["login_yzm"]=strYzm;
			}
		}

		private void login_send_Click(object sender, System.EventArgs e)
		{
			
			string yhmText=yhm.Text;		
			string mmText=mm.Text;
			string yzmText=yzm.Text;
			string strls=sharecode.GetFormValue("ls");
			
			//验证格式是否达到要求
			if (yhmText.Length<5) sharecode.OutMsgBox("用户名不能少于5个字符",true);
			if (yhmText.Length>25) sharecode.OutMsgBox("用户名不能多于25个字符",true);		
	
			// A 32-character value is taken as the saved MD5 hex from the cookie, so the 5 to 25
			// rule applies only to typed passwords.
			if (mmText.Length!=32)
			{
				if (mmText.Length<5) sharecode.OutMsgBox("密码不能少于5个字符",true);
				if (mmText.Length>25) sharecode.OutMsgBox("密码不能多于25个字符",true);		
			}	

			//验证验证码是否正确
			string strYzm=sharecode.GetSessionValue("login_yzm");
			if (strYzm!=yzmText) sharecode.OutMsgBox("请刷新页面再进行登录",true);

			//验证用户名密码是否正确
			if (sharecode.CheckUserLogin(yhmText,mmText)==false) sharecode.OutMsgBox("该用户不存在或密码错误",true);
		
		
			//清除验证码
			System.Web.HttpContext.Current.Session["login_yzm"]=null;
	
	
	
			if (strls!="0")
			{
				this.Page.Response.Cookies[sharecode.strUserNameCookieName].Value=yhmText;
				// ls must be "0", which skips the cookies, or a day count for int.Parse; for
				// example "30" keeps both cookies for thirty days.
				this.Page.Response.Cookies[sharecode.strUserNameCookieName].Expires=System.DateTime.Now.AddDays(int.Parse(strls));
				if (mmText.Length!=32) this.Page.Response.Cookies[sharecode.strPassWordCookieName].Value=FormsAuthentication.HashPasswordForStoringInConfigFile(mmText,"md5");
				else this.Page.Response.Cookies[sharecode.strPassWordCookieName].Value=mmText;
				this.Page.Response.Cookies[sharecode.strPassWordCookieName].Expires=System.DateTime.Now.AddDays(int.Parse(strls));
				
			}

			System.Web.HttpContext.Current.Session["login_yzm"]=null;
		
			// usermg.aspx and usermg1.aspx set this cookie for 20 minutes before sending an
			// anonymous user here, so a successful login returns to the page that was asked for.
			if (sharecode.GetCookieValue(sharecode.strFromUrlSName)!="") //如果是从其它页面转过来的
			{
				this.Page.Response.Redirect(sharecode.GetCookieValue(sharecode.strFromUrlSName));
			}
			else
			{
				this.Page.Response.Redirect("../");
			}
		
		}
	}
}
