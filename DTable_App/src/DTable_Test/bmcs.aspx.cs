/*
 * Demo of a tree-style picker on the bm_tb department table, listing every column with the newest
 * bm_id first.
 */
namespace DTable_App.DTable_Test {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		bmcs 的摘要说明。
	/// </summary>
	public class bmcs : System.Web.UI.Page {
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e) {
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";
            
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="bm_tb";
			DTable1.List_SQL="select * from bm_tb order by bm_id desc";
			DTable1.Edit_EnableAdd=true;
			DTable1.Edit_EnableEdt=true;
			DTable1.ShowBtn_All=true;
			// Any type key in the query string picks the coloured variant, even an empty one,
			// because only a missing key gives null. That variant adds four @@-separated styles
			// after bm_tb@@bm_id@@部门名称@@上级部门, while the plain variant leaves that part empty.
			if (this.Page.Request.QueryString["type"]!=null)
				this.DTable1.Edit_FieldFormat="2||treemenu|bm_tb@@bm_id@@部门名称@@上级部门|style='Background:#FF0000;color=#FFFFFF'@@style='Background:#FF3366;color=#FFFFFF'@@style='Background:#FF6699;color=#FFFFFF'@@style='Background:#FF99cc;color=#FFFFFF'|||";
			else
				this.DTable1.Edit_FieldFormat="2||treemenu|bm_tb@@bm_id@@部门名称@@上级部门||||";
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
