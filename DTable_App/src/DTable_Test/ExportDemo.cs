/*
 * Lists 雇员 rows with sorting and editing, and builds the List_Out export setting from the type and
 * sj query values. It picks a Word or Excel file name.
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
	/// ExportDemo 的摘要说明。
	/// </summary>
	public class ExportDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			 Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			 Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 DTable1.ConnStr=sharecode.DataconnectString;
			 DTable1.TableName="雇员";
			 DTable1.List_SQL="select 雇员ID,姓氏,名字,职务,尊称,雇用日期  from 雇员 order by 雇员ID desc";

			 string type=sharecode.GetQueryStringValue("type");
			 string ziduan=sharecode.GetQueryStringValue("sj");
			 string filename="";
			 // Any type containing word, in any letter case, gives the .doc name, and every other
			 // non-empty type gives the .xls name. With no type, ms-excel and a name built from
			 // the current time are used.
			 if (type.Length>0)
			 {
				 if (type.ToLower().IndexOf("word")>-1)
					 filename="word文件导出测试.doc";
				 else
					 filename="excel文件导出测试.xls";
			 }
			 else
			 {
				 type="ms-excel";
				 filename=System.DateTime.Now.ToString()+".xls";
			 }
			 // Example: type=ms-word with sj empty gives Enable|ms-word|saveas|word文件导出测试.doc|
			 // with a trailing empty slot.
			 DTable1.List_Out="Enable|"+type+"|saveas|"+filename+"|"+ziduan;
			 DTable1.ShowBtn_All=true;
			 DTable1.ShowBtn_Edt=true;
			 DTable1.Edit_EnableEdt=true;
			 DTable1.List_EnableSort=true;
			 // The leading 5 lines up with 雇用日期 in List_SQL. {0:yyyy/MM/dd} is a .NET composite
			 // format item.
			 DTable1.List_FieldFormat="5||custom|{0:yyyy/MM/dd}||||";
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
