/*
 * Shows only the add form for a new guestbook message, laid out through the moban.htm template.
 * After a successful post it reloads the parent window, so the surrounding list picks up the new
 * entry.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace DTable_App.DTableGuestBook
{
	public class show_add : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DTable1.ConnStr="data source=localhost;integrated security=sspi;initial catalog=DTable_App";
			this.DTable1.TableName="留言板";
			this.DTable1.List_SQL="select a.ly_id,a.标题,a.作者,a.表情,a.内容,a.日期,a.电子邮件,ip from 留言板 a inner join 留言表情 b on a.表情_id=b.bq_id order by a.ly_id desc";
			this.DTable1.Show_Enable=false;
			this.DTable1.List_Enable=false;
			this.DTable1.Edit_FieldList="ly_id,标题 as 主题,作者,表情 as 表情,内容,电子邮件,ip";
			this.DTable1.Edit_EnableAdd=true;
			// Position 6 (ip) is fixed to the client address from Request.UserHostAddress, so
			// visitors never type it. Position 3 offers the emoticons from 留言表情, and 4 uses the
			// HTML editor.
			this.DTable1.Edit_FieldFormat="3||dbselectvalue|select 表情,表情说明 from 留言表情 order by bq_id desc|||||^4||htmledit|./l_imge/||||||^5||email||||||||^6||autovalue|"
				+ this.Page.Request.UserHostAddress.ToString() + "|||||||";
			this.DTable1.List_FieldFormat="3||urlimage|./houtai/img/|./houtai/img/img_sl/||||";
			this.DTable1.Edit_URL_AddEnd="show_add.aspx?addnew=true";
			this.DTable1.List_Sty_Table="width='100%'  border='0' cellpadding='5' align=center";
			this.DTable1.Edit_Templ="|moban.htm";
			this.DTable1.Edit_EnablePostAndAddNewButton=false;
			this.DTable1.Edit_AddFinish_Script="parent.location.reload();";
			
	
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
