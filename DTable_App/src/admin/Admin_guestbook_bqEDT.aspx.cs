/*
 * Admin page for guestbook face icons: it lists 留言表情, shows column 1 as an image, uploads it into
 * ../dtableguestbook/img_face/ when editing, and turns Show_Enable off.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		Admin_guestbook_bqEDT 的摘要说明。
	/// </summary>
	public class Admin_guestbook_bqEDT : System.Web.UI.Page {
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("留言表情管理");
			
			DTable1.TableName="留言表情";
			DTable1.ConnStr=sharecode.ConnStr ;
			// Because this is select *, the column that index 1 refers to in both formats depends
			// on the table's own column order.
			DTable1.List_SQL = "select * from 留言表情";
			DTable1.AdminMode=true ;
			DTable1.Edit_FieldFormat = "1||urlfile|../dtableguestbook/img_face/||||";
			DTable1.List_FieldFormat = "1||urlimage|../dtableguestbook/img_face/||||";
			DTable1.Show_Enable = false;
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
