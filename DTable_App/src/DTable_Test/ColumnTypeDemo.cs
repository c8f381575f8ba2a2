/*
 * Lets the visitor pick the kind of numbering column shown beside the 雇员 list. The choice comes
 * from the type query value and falls back to a type cookie. A switch then maps it to a
 * List_NumCol string, and for the radio and checkbox kinds it also places a test button in Label1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// ColumnTypeDemo 的摘要说明。
	/// </summary>
	public class ColumnTypeDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;
		/// <summary>
		/// Receives raw button markup only when the radio or checkbox kind is chosen.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			 Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			 Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 string type=sharecode.GetQueryStringValue("type");
			 // A non-empty query value wins and is saved in a cookie that expires 100 days from
			 // today, so later visits without the query value reuse it.
			 if (type!="")
			 {
				 this.Page.Response.Cookies["type"].Value=type;
				 this.Page.Response.Cookies["type"].Expires=System.DateTime.Today.AddDays(100);
			 }
			 else if (sharecode.GetCookieValue("type")!="")
			 {
				 type=sharecode.GetCookieValue("type");
			 }
			 // Matching is case-insensitive. An empty or unknown value leaves List_NumCol unset
			 // and Label1 untouched.
			 switch (type.ToLower())
			 {
				 case "radio":
					 DTable1.List_NumCol="radio|||||||";
					 // The button calls the client-side function testradio() when clicked, so that
					 // function has to be present in the rendered page.
					 Label1.Text="<button onclick=\"testradio();\">测试单选按钮选定的值</button>";
					 break;
				 case "checkbox":
					 DTable1.List_NumCol="checkbox|||||||";
					 Label1.Text="<button onclick=\"Dcheckclick();\">测试复选框钮选定的值</button>";
					 break;
				 case "number":
					 DTable1.List_NumCol="number|||||||";
					 break;
				 case "html":
					 DTable1.List_NumCol="html|<font color=red>$</font>||||||";
					 break;
				 case "condition":
					 DTable1.List_NumCol="condition||5|北京@@string|like|来自首都|其它城市|";
					 break;
			 }
			 DTable1.ConnStr=sharecode.DataconnectString;
			 DTable1.TableName="雇员";
			 DTable1.List_SQL="select 雇员id,姓氏 + 名字 as 姓名,职务,尊称,出生日期,城市,分机 from 雇员 order by 雇员id desc";


		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
