/*
 * Back-office page for moderating 留言板 messages: a newest-first list with edit, delete and a title
 * search (like match on 标题), all handled by DTable1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace DTableGuestBook.admin.houtai
{
	public class GuestBookAdmin : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DTable1.ConnStr="data source=localhost;integrated security=sspi;initial catalog=DTable_App";
			this.DTable1.TableName="留言板";
			this.DTable1.List_SQL="select a.ly_id,a.标题,a.作者,a.电子邮件,a.日期,a.注销 from 留言板 a order by a.ly_id desc";
			this.DTable1.Edit_EnableDel=true;
			this.DTable1.Edit_EnableEdt=true;
			DTable1.ShowBtn_All=true;//完全开启添加编辑删除按钮
			// The query stops at ly_id=, so a record id has to be appended to it.
			DTable1.Show_SQL="select a.ly_id,a.标题,a.作者,a.内容,a.电子邮件,a.日期,a.注销,a.ip from 留言板 a where a.ly_id=";
			DTable1.Edit_FieldList="ly_id,标题,作者,表情 as 表情,内容,日期,电子邮件,ip,注销";
			// Positions follow Edit_FieldList. 3 (表情) picks from the 留言表情 table, 4 (内容) uses the
			// HTML editor, 6 is an e-mail field and 8 (注销) is a 是/否 switch. Setting 注销 hides the
			// message from the public list, which shows only rows where 注销 is 0.
			DTable1.Edit_FieldFormat="3||dbselectvalue|select 表情,表情说明 from 留言表情 order by bq_id desc|||||^4||htmledit|./l_imge/||||||^6||email||||||^8||boolean|是|否||||";

			DTable1.Search_Mode=2;
			DTable1.Search="标题_dtablestring|标题|like";
			
			// Position 5 of List_SQL is 注销, shown as 是/否.
			DTable1.List_FieldFormat="5||boolean|是|否||||";
			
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
