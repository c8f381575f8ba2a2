/*
 * Configures a dTable control for managing rows of 留言表情. Page_Load sets its connection, list
 * query, add/edit/delete switches and column formats, and OnInit wires Page_Load to the Load
 * event.
 */
using System;  
using System.Web;  
using System.Web.UI;  
using System.Web.UI.WebControls;  
using System.Web.UI.HtmlControls;  
namespace DTableGuestBook.admin.houtai
{  
	public class bq_gl : System.Web.UI.Page
	{  
		protected dtable.dTable DTable1;  
		private void Page_Load(object sender, System.EventArgs e)
		{  
			DTable1.ConnStr="data source=localhost;integrated security=sspi;initial catalog=DTable_App";  
			DTable1.TableName="留言表情";  
			DTable1.List_SQL="select bq_id,表情,表情说明 from 留言表情 order by bq_id desc";  
			DTable1.Edit_EnableAdd=true;  
			DTable1.Edit_EnableDel=true;  
			DTable1.Edit_EnableEdt=true;	
			DTable1.ShowBtn_All=true;  
			// The leading 1 in each of these format strings is the column's zero-based position,
			// here 表情 in List_SQL, with bq_id as 0.
			DTable1.Edit_FieldFormat="1||urlfile|../img_face/||../img_face/img_sl/|||";  
			DTable1.List_FieldFormat="1||urlimage|../img_face/|||||";  
			DTable1.Show_FieldFormat="1||urlimage|../img_face/|../img_face/img_sl/|_blank|||";  

		}  
        
		override protected void OnInit(EventArgs e)
		{  
			
			// Attaches Page_Load before Load is raised; without it the control is never
			// configured.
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


	}  
}
