/*
 * Admin page that lets DTable1 list, show, add, edit and delete rows of 密码表.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dtableguest.html.houtai
{
	/// <summary>
	/// password 的摘要说明。
	/// </summary>
	public class password : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
            this.DTable1.ConnStr = sharecode.DataconnectString;		//数据库连接
            this.DTable1.TableName = "密码表";							//对应的数据表名

            this.DTable1.List_SQL = "select pw_id,用户名,密码 from 密码表 order by pw_id desc";	//列表的SQL语句

            // Nothing follows "pw_id=", so this query needs a key value appended before it can
            // run.
            this.DTable1.Show_SQL = "select pw_id,用户名,密码 from 密码表 where pw_id=";
            this.DTable1.Edit_EnableAdd = true;								//开启添加功能
            this.DTable1.Edit_EnableDel = true;								//开启删除功能
            this.DTable1.Edit_EnableEdt = true;								//开启修改功能

            this.DTable1.ShowBtn_All = true;			

            // Counting from 0 in List_SQL, entry 1 is 用户名 and entry 2 is 密码. The md5 setting on 密码
            // fits the login_1 page, which compares the stored 密码 with an MD5 hash of the typed
            // password.
            this.DTable1.Edit_FieldFormat = "1||userid|用户名|4|10||||^2||password|md5|4|10||||";
	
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
