/*
 * Handles the sample site's login post: it matches the name and the MD5 hash of the posted
 * password against the 用户 table, stores the name under Session["mydtable_user"] and redirects to
 * userinfor.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web.Security;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// 示例站点的登录：检查用户表中的用户名和密码，通过后写入Session["mydtable_user"]
	/// </summary>
	public class login : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A GET only renders the login form.
			if (this.Page.Request.HttpMethod != "POST") return;
			string user = sharecode.GetFormValue("username");
			SqlConnection conn = new SqlConnection(sharecode.DataconnectString);
			SqlCommand cmd = new SqlCommand("select user_id from 用户 where 用户名=@user and 密码=@pw", conn);
			cmd.Parameters.AddWithValue("@user", user);
			cmd.Parameters.AddWithValue("@pw", FormsAuthentication.HashPasswordForStoringInConfigFile(sharecode.GetFormValue("password"), "md5"));
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			bool ok = dr.Read();
			dr.Close();
			conn.Close();
			// OutMsgBox ends the response, so the session is set only after a match.
			if (!ok) sharecode.OutMsgBox("用户名或密码错误", true);
			this.Page.Session["mydtable_user"] = user;
			this.Page.Response.Redirect("userinfor.aspx");
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
