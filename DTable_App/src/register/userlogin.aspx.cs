/*
 * Checks a login posted from another page's form and answers only with script. Each failed check
 * writes an alert and calls Response.End, which stops the rest of Page_Load. On success it clears
 * Session["login_yzm"] and stores cookies exactly as login.aspx does. It then writes script that
 * hides the parent page's logintable.
 */
using System;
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
	/// userlogin 的摘要说明。
	/// </summary>
	
	public class userlogin : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string yhmText=sharecode.GetFormValue("yhm");		
			string mmText=sharecode.GetFormValue("mm");
			string yzmText=sharecode.GetFormValue("yzm");
			string strls=sharecode.GetFormValue("ls");
			
			//验证格式是否达到要求
			if (yhmText.Length<5)
			{
				this.Page.Response.Write("<script language=javascript>alert('用户名不能少于5个字符');</script>");
				this.Page.Response.End();
			}
			if (yhmText.Length>25)
			{
				this.Page.Response.Write("<script language=javascript>alert('用户名不能多于25个字符');</script>");
				this.Page.Response.End();
			}
			
	
			// As in login.aspx, a 32-character password is treated as the saved MD5 hex and skips
			// the length rules.
			if (mmText.Length!=32)
			{
				if (mmText.Length<5)
				{
					this.Page.Response.Write("<script language=javascript>alert('密码不能少于5个字符');</script>");
					this.Page.Response.End();
				}
				if (mmText.Length>25)
				{
					this.Page.Response.Write("<script language=javascript>alert('密码不能多于25个字符');</script>");
					this.Page.Response.End();
				}
			}	

			string strYzm=sharecode.GetCookieValue("login_yzm");
	

			//验证用户名密码是否正确
			if (sharecode.CheckUserLogin(yhmText,mmText)==false)
			{
				this.Page.Response.Write("<script language=javascript>alert('该用户不存在或密码错误');</script>");
				this.Page.Response.End();
			}
		
		

			
		
		
			//清除验证码
			System.Web.HttpContext.Current.Session["login_yzm"]=null;
	
	
	
			// ls is "0" to skip the cookies, or a day count for int.Parse; for example "7" keeps
			// them for a week.
			if (strls!="0")
			{
				this.Page.Response.Cookies[sharecode.strUserNameCookieName].Value=yhmText;
				this.Page.Response.Cookies[sharecode.strUserNameCookieName].Expires=System.DateTime.Now.AddDays(int.Parse(strls));
				if (mmText.Length!=32) this.Page.Response.Cookies[sharecode.strPassWordCookieName].Value=FormsAuthentication.HashPasswordForStoringInConfigFile(mmText,"md5");
				else this.Page.Response.Cookies[sharecode.strPassWordCookieName].Value=mmText;
				this.Page.Response.Cookies[sharecode.strPassWordCookieName].Expires=System.DateTime.Now.AddDays(int.Parse(strls));
				
			}

		// A type of "default" writes a welcome text into the parent page. Any other value
		// re-enables its submitaddnew button, fills field5 from the session user name and focuses
		// field1. Both scripts act on the parent document, so they only work when this page runs
		// inside a frame.
		if (sharecode.GetQueryStringValue("type")=="default")
			this.Page.Response.Write("<script language=javascript>parent.document.all.logintable.style.display='none';parent.document.all.welcome.innerText='欢迎["+yhmText+"]';</script>");
		else
			this.Page.Response.Write("<script language=javascript>parent.document.all.logintable.style.display='none';parent.document.all.submitaddnew.disabled=false;parent.document.all.field5.value='"+sharecode.GetSessionValue(sharecode.strUserSName)+"';parent.document.all.field1.focus();</script>");
		// Ending here keeps anything else from being appended after the script.
		this.Page.Response.End();	
		
		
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
