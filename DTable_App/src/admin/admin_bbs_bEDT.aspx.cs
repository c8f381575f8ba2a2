/*
 * Admin grid for forum boards under 论坛栏目管理, where each board may point to a parent board in the
 * same table.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		admin_bbs_bEDT 的摘要说明。
	/// </summary>
	public class admin_bbs_bEDT : System.Web.UI.Page {
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("论坛栏目管理");
			
			DTable1.ConnStr = sharecode.ConnStr;
			DTable1.TableName = "DTable_BBS_Board";
			// The left outer self-join keeps top-level boards, whose 父栏目 has no match, and gives
			// them an empty parent name.
			DTable1.List_SQL =  "select a.id,a.栏目名称,b.栏目名称 as 父栏目,a.栏目介绍,a.栏目图标,a.版主,a.排序 from DTable_BBS_Board a left outer join DTable_BBS_Board b on a.父栏目=b.id order by a.id desc";
			DTable1.List_FieldFormat="4||urlimage|../DTableBBS/img_bbsSet/||||";
			DTable1.AdminMode = true;
			DTable1.Edit_FieldList = "id,栏目名称,父栏目,栏目介绍,栏目图标,版主,排序";
			// Entry 2 (父栏目) is a tree picker over the table's own id, 栏目名称 and 父栏目. Entry 4 (栏目图标)
			// uploads into the same img_bbsSet folder that the list shows images from.
			DTable1.Edit_FieldFormat="2||treemenu|DTable_BBS_Board@@id@@栏目名称@@父栏目||||^4||urlfile|../DTableBBS/img_bbsSet/||||";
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
