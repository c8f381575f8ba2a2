/*
 * Configures DTable1 to list and edit rows of the 雇员 table, newest 雇员ID first. Add and edit open
 * in a separate window, the editor shows a chosen subset of fields, and 上级 becomes a drop-down
 * filled by a query.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;

namespace DTable_App.DTable_Test
{
	/// <summary>
	///EmployeeEditWindowPage 的摘要说明。
	/// </summary>
	public class EmployeeEditWindowPage : System.Web.UI.Page
	{
	  protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;


		private void Page_Load(object sender, System.EventArgs e)
		{
		  DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;

		  DTable1.TableName = "雇员";
			 DTable1.List_SQL = "select 雇员ID,姓氏,名字,职务,尊称,上级  from 雇员 order by 雇员ID desc";
			 DTable1.Edit_EnableAdd = true;
			 DTable1.Edit_EnableEdt = true;
			 // Three values joined by '|', passed through unchanged to DTable1.
			 DTable1.Edit_OpenNewWindow = "500px|225px|no";
			 DTable1.ShowBtn_All = true;

			 DTable1.Edit_FieldList = "雇员id,姓氏,名字,职务,尊称,城市,邮政编码,国家,家庭电话,上级";
			 // The leading number counts from zero through Edit_FieldList, so 9 is 上级. Its choices
			 // come from the query's 雇员id values, labelled with 姓氏 + 名字.
			 DTable1.Edit_FieldFormat = "9||dbselectvalue|select 雇员id,姓氏  + 名字 as 姓名 from 雇员 order by 雇员id desc||||";
			 DTable1.Edit_Sty_Table = true;    	


		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
