/*
 * Repeats the 个人资料 demo with its user-name and multi-choice fields, and adds 简介 to the edit form
 * with an HTML editor.
 */
namespace DTable_App.DTable_Test {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		ae006 的摘要说明。
	/// </summary>
	public class ae006 : System.Web.UI.Page {
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e) {
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";
            
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="个人资料";
			DTable1.List_SQL="select id,姓名,密码,个人喜好 from 个人资料 order by id desc";
			DTable1.Show_FieldList="";
			DTable1.Menu_Enable=true;
			// 简介 is named here but not in List_SQL, so the list keeps four columns while the edit
			// form gains a fifth.
			DTable1.Edit_FieldList="id,姓名,密码,个人喜好,简介";
			// The added entry 4 is 简介 by its zero-based place in Edit_FieldList, with htmlimg/ as
			// its folder argument.
			DTable1.Edit_FieldFormat="1||userid|姓名|2|12|请输入合法的英文字母和数字|style='width=100%'|^3||checkboxlist|select 技术,技术,类别 from 技术 order by 类别|||选择您喜欢的技术,非必填项|^4||htmledit|htmlimg/|||可以更改样式|";
			DTable1.Edit_EnableAdd=true;
			DTable1.Edit_EnableEdt=true;
			DTable1.ShowBtn_All=true;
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
