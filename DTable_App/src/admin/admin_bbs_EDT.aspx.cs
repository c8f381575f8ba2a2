/*
 * Admin grid for forum posts under 论坛帖子管理, listing each post with its board name and flags, along
 * with a search bar.
 */
namespace DTable_App.admin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		admin_bbs_EDT 的摘要说明。
	/// </summary>
	public class admin_bbs_EDT : System.Web.UI.Page {
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e) {
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("论坛帖子管理");
			DTable1.ConnStr = sharecode.ConnStr;
			DTable1.TableName = "DTable_BBS";
			DTable1.AdminMode = true;
			DTable1.List_SQL = "select a.id,b.栏目名称,主题,发布人,父id,置顶 from DTable_BBS a inner join DTable_BBS_Board b on a.栏目=b.id order by a.id desc";
			// Index 5 in List_SQL is 置顶, shown as 是 or 否.
			DTable1.List_FieldFormat="5||boolean|是|否|||";
			DTable1.Show_FieldFormat="4||urlimage|../DTableBBS/img_up/||||^11||boolean|是|否|||";
			DTable1.Edit_FieldFormat="11||boolean|是|否||||^12||boolean|是|否|||";
			DTable1.Search_Mode=1;
			// ^ separates three search entries, and each one is a column with a _dtable type
			// suffix, a label and an operator. The boolean entry on 删除, labelled 预删除, also carries
			// 是 and 否.
			DTable1.Search="主题_dtablestring|主题|like^发布人_dtablestring|发布人|like^删除_dtableboolean|预删除|=|是|否";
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
