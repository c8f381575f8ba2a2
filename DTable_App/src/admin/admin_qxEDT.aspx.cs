/*
 * Maintains the permission names in DTable_AdminQX behind 管理员权限管理, listing id and 权限 with the
 * newest first. These rows are the choices that administratorEDT offers, since its checkbox list
 * selects 权限 from this table.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		admin_qxEDT 的摘要说明。
	/// </summary>
	public class admin_qxEDT : System.Web.UI.Page {
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("管理员权限管理");
			
			DTable1.TableName="DTable_AdminQX";
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.List_SQL="select id,权限 from DTable_AdminQX order by id desc";
			DTable1.AdminMode=true;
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
