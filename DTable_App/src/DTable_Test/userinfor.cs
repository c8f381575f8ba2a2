/*
 * Shows the signed-in user's own record from 用户 and sends visitors without a session to
 * login.aspx. One hard-coded session user name instead gets a list of all users with edit and
 * delete. In that view, the edit field list adds 密码, so its format positions are one higher than
 * in the detail view.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// userinfor 的摘要说明。
	/// </summary>
	public class userinfor : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
		protected System.Web.UI.WebControls.Label Label1;
      
		private void Page_Load(object sender, System.EventArgs e)
		{
			//如果没有session说明没有登录，跳转到login.aspx
			if(sharecode.GetSessionValue("mydtable_user")=="")
			{
				this.Page.Response.Redirect("login.aspx");
				// Stops the request here so none of the configuration below runs without a session
				// user.
				this.Page.Response.End();
			}

			DTable1.Show_Enable=true;
			DTable1.List_Enable=false;
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="用户";
			// Appending "" turns null into "", and apostrophes are doubled so the name stays
			// inside the quoted literal, for example a'b becomes a''b.
			string DTable_user=(sharecode.GetSessionValue("mydtable_user")+"").Replace("'","''");
			DTable1.List_SQL="select user_id,用户名,来自,性别,邮件,个人主页,了解的技术,付款时间 as 赞助时间,付款金额 as 赞助金额,正式会员,VIP会员,会员到期日 from 用户 where 用户名='"+DTable_user+"'";
			// The text ends with "user_id<>", so a value must follow it.
			DTable1.Show_SQL="select user_id,用户名,来自,性别,邮件,个人主页,了解的技术,付款时间 as 赞助时间,付款金额 as 赞助金额,正式会员,VIP会员,会员到期日 from 用户 where 用户名='"+DTable_user+"' and user_id<>";
			// Positions in Show_SQL: 3 is 性别 and 9 is 正式会员, each shown through its two boolean
			// labels.
			DTable1.Show_FieldFormat="3||boolean|男@@女||||^9||boolean|是@@否||||";
			DTable1.List_StyNum=2;
			// The branches differ only here. The plain user keeps the single-row list, and this
			// user replaces it with all rows.
			if(sharecode.GetSessionValue("mydtable_user")=="garravex")
			{
				Label1.Text="<a href=userinfor.aspx>会员管理</a>";
				DTable1.List_SQL="select user_id,用户名,付款时间 as 赞助时间,付款金额 as 赞助金额,正式会员,VIP会员,会员到期日 from 用户";
				DTable1.Edit_EnableDel=true;
				DTable1.Edit_EnableEdt=true;
				DTable1.Show_Enable=true;
				DTable1.List_Enable=true;
				DTable1.Edit_FieldList="user_id,用户名,密码,来自,性别,邮件,个人主页,了解的技术,付款时间 as 赞助时间,付款金额 as 赞助金额,正式会员,VIP会员,会员到期日";
				// Positions in Edit_FieldList: 4 is 性别, and 10 and 11 are 正式会员 and VIP会员. Each is
				// one higher than in Show_SQL because 密码 sits at position 2.
				DTable1.Edit_FieldFormat="4||boolean|男@@女||||^10||boolean|是@@否||||^11||boolean|是@@否||||";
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
