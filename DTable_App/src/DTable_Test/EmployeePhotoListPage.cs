/*
 * Shows 雇员 as a photo list with a thumbnail column and a detail view that names each employee's
 * supervisor. Delete, edit, the detail view and the list are switched on only for one hard-coded
 * session user name; everyone else gets the control's defaults for those settings.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// EmployeePhotoListPage 的摘要说明。
	/// </summary>
	public class EmployeePhotoListPage : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
		protected dmenu.Dmenu Dmenu1;

	
      
		private void Page_Load(object sender, System.EventArgs e)
		{
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			// Any other session value, including none, leaves these four switches untouched.
			if(sharecode.GetSessionValue("mydtable_user")=="garravex")
			{
				DTable1.Edit_EnableDel=true;
				DTable1.Edit_EnableEdt=true;
				DTable1.Show_Enable=true;
				DTable1.List_Enable=true;
			}			
			
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="雇员";
			DTable1.List_SQL="select 雇员id,照片 as 近照,姓氏+名字 as 姓名,职务,尊称,出生日期,城市,地区,国家,分机 from 雇员 order by 雇员id desc";
			DTable1.List_StyNum=3;
			// Column 1 of List_SQL is 照片 (shown as 近照). It is rendered as an image using the two
			// folder paths given.
			DTable1.List_FieldFormat="1||urlimage|images/minipicture/|images/|||";
			// The text ends at "a.雇员id=", so a record key must follow it. The self-join on 上级
			// turns the supervisor id into the supervisor's full name, and the left join keeps
			// employees who have no supervisor.
			DTable1.Show_SQL="select a.雇员id,a.姓氏+a.名字 as 姓氏,a.职务,a.尊称,a.出生日期,a.雇用日期,a.地址,a.城市,a.地区,a.邮政编码,a.国家,a.家庭电话,a.分机,a.照片 as 照片,a.备注,b.姓氏+b.名字 as 上级 from 雇员 a left join 雇员 b on a.上级=b.雇员id where a.雇员id=";
			// Position 13 in Show_SQL is the 照片 column, rendered with the same two image folders
			// as the list.
			DTable1.Show_FieldFormat="13||urlimage|images/minipicture/|images/|||";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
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
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
