/*
 * Looks up the id of the signed-in user's DTable_User row and redirects to usermg.aspx, passing
 * that id as meditid and furl as ../DTableBBS/. Anonymous visitors get the same return cookie and
 * login redirect as in usermg.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;

namespace DTable_App.register
{
	/// <summary>
	/// usermg1 的摘要说明。
	/// </summary>
	public class usermg1 : System.Web.UI.Page
	{
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			string User=sharecode.GetSessionValue(sharecode.strUserSName);
	
			if (User=="")
			{
				this.Page.Response.Cookies[sharecode.strFromUrlSName].Value=this.Page.Request.Url.AbsoluteUri.ToString();
				this.Page.Response.Cookies[sharecode.strFromUrlSName].Expires=System.DateTime.Now.AddMinutes(20);
				this.Page.Response.Write("<script language=javascript>alert('请先登录再进入个人资料管理');window.location.replace('login.aspx');</script>");
				this.Page.Response.End();
			}
			else
			{
				SqlConnection myConn =new SqlConnection(sharecode.ConnStr);
				myConn.Open();
				// The name is passed as a parameter, and only the first matching row's id is read.
				SqlCommand myComScript =new SqlCommand("select top 1 id from DTable_User where 用户名=@User",myConn);
				myComScript.Parameters.AddWithValue("@User",User);
				SqlDataReader myReader = myComScript.ExecuteReader();
				string ret="";
				if (myReader.Read())
				{
					ret=myReader.GetValue(0).ToString();
				}
				myReader.Close();
				myComScript.Dispose();
				// The reader, command and connection are released before the redirect, since
				// Redirect with true ends the response and would skip any code after it.
				myConn.Close();
				myConn.Dispose();
				// If no row matches, ret stays empty, no redirect happens, and the request
				// completes on this page.
				if (ret!="") this.Page.Response.Redirect("usermg.aspx?meditid="+ret+"&furl=../DTableBBS/",true);
				
			}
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
