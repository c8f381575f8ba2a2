/*
 * Admin grid for administrator accounts in DTable_AdminUser under 管理员用户管理, showing each account's
 * rights, super-admin flag and validity range.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		administratorEDT 的摘要说明。
	/// </summary>
	public class administratorEDT : System.Web.UI.Page {
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("管理员用户管理");
			
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.TableName="DTable_AdminUser";
			DTable1.List_SQL ="select id,用户,权限,超级管理员,有效期从,有效期到 from DTable_AdminUser order by id desc";
			// Index 3 in List_SQL is 超级管理员.
			DTable1.List_FieldFormat="3||boolean|是|否|||";
			DTable1.AdminMode=true;
			// Entry 3 offers every 权限 in DTable_AdminQX as checkboxes. The password entry carries
			// 8 and 25, while the user entry carries 5 and 25.
			DTable1.Edit_FieldFormat="1||userid|用户|5|25||^2||password|md5|8|25||^3||checkboxlist|select 权限,权限 from DTable_AdminQX||||^4||boolean|是|否|||";			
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
