/*
 * Back-office page for the 留言表情 table: it lists emoticons newest first, with add, edit and delete
 * all enabled through DTable1.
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
	public class EmoticonAdmin : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DTable1.ConnStr="data source=localhost;integrated security=sspi;initial catalog=DTable_App";
			this.DTable1.TableName="留言表情";
			this.DTable1.List_SQL="select bq_id,表情,表情说明 from 留言表情 order by bq_id desc";
			this.DTable1.Edit_EnableAdd=true;
			this.DTable1.Edit_EnableDel=true;
			this.DTable1.Edit_EnableEdt=true;
			DTable1.ShowBtn_All=true;//完全开启添加编辑删除按钮
			// Column 1 (表情) is an uploaded file under ../img_face/, with the img_sl subfolder
			// given as a second folder. The list and detail views show the same column as an image
			// from ../img_face/, and the detail view passes _blank as its target.
			DTable1.Edit_FieldFormat="1||urlfile|../img_face/||../img_face/img_sl/|||";
			DTable1.List_FieldFormat="1||urlimage|../img_face/|||||";
			DTable1.Show_FieldFormat="1||urlimage|../img_face/|../img_face/img_sl/|_blank|||";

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
