/*
 * Demo grid for 新闻测试 showing three rows a page. Its edit form fills a file name and a time by
 * default, and a posted form also sets Edit_Templ_Out from the posted title.
 */
namespace DTable_App.DTable_Test {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///		ae_019 的摘要说明。
	/// </summary>
	public class ae_019 : System.Web.UI.Page {
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e) {
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";
            
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="新闻测试";
			DTable1.List_SQL="select xw_id,栏目,标题,作者,链接地址,发布时间 from 新闻测试 order by xw_id desc";
			DTable1.List_FieldFormat="4||linkfield|outhtml/|4|_blank|||";
			// These defaults are recomputed on every load. With Ticks at 123456, entry 6 becomes
			// 123456.html, and entry 7 takes the current time in the server culture's format.
			DTable1.Edit_FieldFormat="4||htmledit|userfile||||^6||defaultvalue|"+DateTime.Now.Ticks.ToString()+".html|true|||^7||defaultvalue|"+DateTime.Now.ToString()+"||||^1||selectvalue|社会新闻@@财经新闻@@科技新闻||||";
			DTable1.Edit_EnableAdd=true;
			DTable1.Edit_EnableEdt=true;
			DTable1.Page_Size=3;
			DTable1.ShowBtn_All=true;
			// Only a post carrying field1 sets the template. Such a post must also carry field8,
			// which is read with ToString(), and its single quotes are doubled, so O'Neil becomes
			// O''Neil.
			if (this.Page.Request.Form["field1"]!=null)
				this.DTable1.Edit_Templ_Out="file|outhtml|6|2|_DTable_使用模板生成静态页面测试||newstemplate.htm|select top 10 标题,链接地址,发布时间 from 新闻测试 where 标题 like '%"+Page.Request.Form["field8"].ToString().Replace("'","''")+"%' order by xw_id desc@@outhtml/@@_blank"; 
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
