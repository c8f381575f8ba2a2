/*
 * Static helpers shared by the pages: connection strings from appSettings, session and cookie key
 * names, and readers that turn missing query, form, session and cookie values into "". They also
 * cover an alert that ends the response, a digit check and a random password generator. The admin
 * and user login checks fill the session keys that CheckAdmin and CheckAdminQx later read.
 */
namespace DTable_App
{
	using System;
	using System.Configuration;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.Security;

	/// <summary>
	/// 各页面共用的设置和函数。连接串来自本应用的web.config(appSettings的ConnStr和DataconnectString)。
	/// </summary>
	public class sharecode
	{
		/// <summary>
		/// Read from appSettings on each access; a missing key gives null.
		/// </summary>
		public static string ConnStr { get { return ConfigurationManager.AppSettings["ConnStr"]; } }
		public static string DataconnectString { get { return ConfigurationManager.AppSettings["DataconnectString"]; } }

		public static string strBBSName = "DTable论坛";
		//session的名称
		public static string strUserSName = "DTable_User";
		public static string strAdminSName = "DTable_Admin";
		public static string strAdminQxSName = "DTable_AdminQx";
		public static string strSuperAdminSName = "DTable_SuperAdmin";
		//cookie的名称
		public static string strFromUrlSName = "DTable_FromUrl";
		public static string strUserNameCookieName = "DTable_UserName";
		public static string strPassWordCookieName = "DTable_PassWord";

		public static string GetQueryStringValue(string name)
		{
			string value = HttpContext.Current.Request.QueryString[name];
			// Missing values come back as "", which is why callers test against "" rather than
			// null.
			return value == null ? "" : value;
		}

		public static string GetFormValue(string name)
		{
			string value = HttpContext.Current.Request.Form[name];
			return value == null ? "" : value;
		}

		public static string GetSessionValue(string name)
		{
			object value = HttpContext.Current.Session[name];
			return value == null ? "" : value.ToString();
		}

		public static string GetCookieValue(string name)
		{
			HttpCookie cookie = HttpContext.Current.Request.Cookies[name];
			return cookie == null || cookie.Value == null ? "" : cookie.Value;
		}

		//显示信息框并结束页面
		public static void OutMsgBox(string msg, bool back)
		{
			HttpResponse response = HttpContext.Current.Response;
			// Single quotes in msg are escaped so it stays inside the script string; back also
			// sends the browser one page back.
			response.Write("<script language=javascript>alert('" + msg.Replace("'", "\\'") + "');" + (back ? "history.back();" : "") + "</script>");
			// Response.End stops the rest of the request, so callers may treat this call as final.
			response.End();
		}

		public static bool IsNumeric(string s)
		{
			// Accepts only ASCII digits, with no sign, point or length limit: "007" is true, while
			// "-1", "1.5" and "" are false.
			if (s == null || s == "") return false;
			foreach (char c in s)
				if (c < '0' || c > '9') return false;
			return true;
		}

		/// <summary>
		/// One Random shared by all requests; calls are locked because Random is not thread-safe.
		/// </summary>
		private static Random rnd = new Random();
		public static string GetRndPassword(int n)
		{
			// The set has 56 characters and leaves out I, O, l, o, 0 and 1; n of 0 yields an empty
			// string.
			const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
			char[] s = new char[n];
			lock (rnd)
				for (int i = 0; i < n; i++) s[i] = chars[rnd.Next(chars.Length)];
			return new string(s);
		}

		//后台页面的登录检查
		public static void CheckAdmin()
		{
			if (GetSessionValue(strAdminSName) == "")
			{
				HttpResponse response = HttpContext.Current.Response;
				response.Write("<script language=javascript>alert('请先登录后台');window.open('admin_login.aspx','mainFrame','');</script>");
				response.End();
			}
		}

		//后台页面的权限检查，超级管理员拥有所有权限
		public static void CheckAdminQx(string qx)
		{
			// Super admins pass at once; otherwise the granted list is wrapped in commas, so
			// ",edit,del," contains ",del," but not ",de,".
			if (GetSessionValue(strSuperAdminSName) == "" && ("," + GetSessionValue(strAdminQxSName) + ",").IndexOf("," + qx + ",") < 0)
				OutMsgBox("您没有[" + qx + "]的权限", true);
		}

		//检查管理员的用户名、密码和有效期，通过后写入session和登录日志
		public static bool CheckAdminLogin(string user, string pw)
		{
			string md5 = FormsAuthentication.HashPasswordForStoringInConfigFile(pw, "md5");
			SqlConnection conn = new SqlConnection(ConnStr);
			conn.Open();
			// A null start or end date leaves that side of the validity window open.
			SqlCommand cmd = new SqlCommand("select 用户,权限,超级管理员 from DTable_AdminUser where 用户=@user and 密码=@pw and (有效期从 is null or 有效期从<=@now) and (有效期到 is null or 有效期到>=@now)", conn);
			cmd.Parameters.AddWithValue("@user", user);
			cmd.Parameters.AddWithValue("@pw", md5);
			cmd.Parameters.AddWithValue("@now", DateTime.Now);
			SqlDataReader dr = cmd.ExecuteReader();
			bool ok = dr.Read();
			if (ok)
			{
				HttpContext.Current.Session[strAdminSName] = dr.GetValue(0).ToString();
				HttpContext.Current.Session[strAdminQxSName] = dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString();
				// Stores "1" for super admins and null otherwise, which GetSessionValue reads as
				// "".
				HttpContext.Current.Session[strSuperAdminSName] = !dr.IsDBNull(2) && Convert.ToBoolean(dr.GetValue(2)) ? "1" : null;
			}
			// Closed before the command is reused for the log insert, which still carries the
			// bound @user.
			dr.Close();
			if (ok)
			{
				cmd.CommandText = "insert into DTable_Adminlog(用户,IP地址) values(@user,@ip)";
				cmd.Parameters.AddWithValue("@ip", HttpContext.Current.Request.UserHostAddress);
				cmd.ExecuteNonQuery();
			}
			conn.Close();
			return ok;
		}

		//检查用户的用户名和密码，32位的密码是cookie中已经加密的密码
		public static bool CheckUserLogin(string user, string pw)
		{
			// Any 32-character value, typed or read from the cookie, is compared as is; input of
			// any other length is hashed first.
			string md5 = pw.Length == 32 ? pw : FormsAuthentication.HashPasswordForStoringInConfigFile(pw, "md5");
			SqlConnection conn = new SqlConnection(ConnStr);
			conn.Open();
			SqlCommand cmd = new SqlCommand("update DTable_User set 登录次数=登录次数+1,最后一次登录=@now where 用户名=@user and 密码=@pw", conn);
			cmd.Parameters.AddWithValue("@now", DateTime.Now);
			cmd.Parameters.AddWithValue("@user", user);
			cmd.Parameters.AddWithValue("@pw", md5);
			// The update doubles as the check: only a matching name and hash changes a row,
			// bumping 登录次数 and 最后一次登录.
			bool ok = cmd.ExecuteNonQuery() > 0;
			conn.Close();
			if (ok) HttpContext.Current.Session[strUserSName] = user;
			return ok;
		}
	}
}
