/*
 * Checks a posted user name and password against 密码表: the typed password is hashed with MD5 and
 * compared to the stored 密码 value. A match sets Session["user"] and opens gl.htm in the top frame;
 * anything else pops an alert and goes back a page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Security;

namespace dtableguest.html.houtai
{
	/// <summary>
	/// login_1 的摘要说明。
	/// </summary>
	public class login_1 : System.Web.UI.Page
	{
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string password="";              //变量，存储密码
			string username="";              //变量，存储用户名
			
			username=sharecode.GetFormValue("textuser");  //使用自定义函数。获得form表单的工作
       		password=sharecode.GetFormValue("textpw");   //使用自定义函数。获得form表单的工作

            // An empty field shows a message, and the same check is repeated below, so no query
            // runs in that case even if OutMsgBox returns.
            if (username == "" || password == "")
				sharecode.OutMsgBox("请认真填写信息",true);   //使用自定函数，显示信息框。

			string strsql="select pw_id,用户名,密码 from 密码表 where 用户名=@username";     //生成查询密码表的SQL语句

			
            if(username!="" && password!="")                  
			{			
			
				SqlConnection MyCN1=new SqlConnection(sharecode.DataconnectString); 		
				
				SqlCommand MyCM1=new SqlCommand(strsql,MyCN1);			
				// The user name is passed as a parameter rather than being joined into the SQL
				// text.
				MyCM1.Parameters.Add(new SqlParameter("@username",username));
				
				MyCN1.Open();					
			
				SqlDataReader MydataReader1 =MyCM1.ExecuteReader();
			
				string md5Pwd=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password,"md5");  //初始化加密函数
				//得出加密后的字符串
			
				string dbpass="";
				// Only the first matching row is read; with no match dbpass stays "", which can
				// never equal the 32-character hash, so an unknown user lands in the error branch.
				if(MydataReader1.Read())
					dbpass=MydataReader1.GetString(2);			//从数据库取出密码
				MydataReader1.Close();
				MyCN1.Close();
				
				Page.Response.Write (md5Pwd);					//输出加密后的字符串。

				// The comparison is exact and case-sensitive, so stored values must be the
				// uppercase hexadecimal string that HashPasswordForStoringInConfigFile returns.
				if(dbpass!=md5Pwd)                //判断密码是否正确
				{
					
					Page.Response.Write ("<script language=javascript> alert('用户名或密码错误！！');window.history.back(1); </script>");    //生成js代码，显示信息和返回上页
				}
				else
				{
                    Page.Session["user"]="1";							  //密码正确存储session				

					Page.Response.Write ("<script language=javascript>window.open('gl.htm','_top','');</script>");    //生成js代码，转向管理页面
					Page.Response.End ();  //结束本页
				}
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
