/*
 * Configures a dTable control for 留言板 entries with edit and delete switched on and a search on 标题.
 * OnInit wires Page_Load so these settings are applied.
 */
using System;  
using System.Web;  
using System.Web.UI;  
using System.Web.UI.WebControls;  
using System.Web.UI.HtmlControls;  
namespace DTableGuestBook.admin.houtai
{  
	public class ly_gl : System.Web.UI.Page
	{  
		protected dtable.dTable DTable1;  
		private void Page_Load(object sender, System.EventArgs e)
		{  
			DTable1.ConnStr="data source=localhost;integrated security=sspi;initial catalog=DTable_App";  
			DTable1.TableName="留言板";  
			DTable1.List_SQL="select a.ly_id,a.标题,a.作者,a.电子邮件,a.日期,a.注销 from 留言板 a order by a.ly_id desc";  

			DTable1.Edit_EnableDel=true;  
			DTable1.Edit_EnableEdt=true;  

			DTable1.ShowBtn_All=true;  
			DTable1.Show_SQL="select a.ly_id,a.标题,a.作者,a.内容,a.电子邮件,a.日期,a.注销,a.ip from 留言板 a where a.ly_id=";  
			// Positions in this list drive Edit_FieldFormat, counting ly_id as 0: entry 3 is 表情, 4
			// is 内容, 6 is 电子邮件 and 8 is 注销.
			DTable1.Edit_FieldList="ly_id,标题,作者,表情 as 表情,内容,日期,电子邮件,ip,注销";  
			// Entries are joined by ^. The 表情 field draws its choices from a query on 留言表情.
			DTable1.Edit_FieldFormat="3||dbselectvalue|select 表情,表情说明 from 留言表情 order by bq_id desc|||||^4||htmledit|./l_imge/||||||^6||email||||||^8||boolean|是|否||||";  
	
			DTable1.Search_Mode=2; 
			DTable1.Search="标题_dtablestring|标题|like"; 
			// Position 5 is 注销 in List_SQL, counting ly_id as 0.
			DTable1.List_FieldFormat="5||boolean|是|否||||";  



		}  
		override protected void OnInit(EventArgs e)
		{  
			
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
