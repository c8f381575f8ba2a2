/*
 * Public page that lets a visitor add a 留言板 entry through DTable1, using the moban.htm edit
 * template, with Edit_URL_AddEnd set to show.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace dtableguest.html
{
	/// <summary>
	/// show_add 的摘要说明。
	/// </summary>
	public class show_add : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
		private void Page_Load(object sender, System.EventArgs e)
		{
            this.DTable1.ConnStr = sharecode.DataconnectString;		//数据库连接
            this.DTable1.TableName = "留言板";							//对应的数据表名

            this.DTable1.List_SQL = "select a.ly_id,a.标题,a.作者,b.表情,a.内容,a.日期,a.联系电话,a.电子邮件,ip from 留言板 a inner join 表情表 b on a.表情_id=b.bq_id order by a.ly_id desc";	//列表的SQL语句

            this.DTable1.Edit_FieldList="ly_id,标题,作者,表情_id as 表情,内容,联系电话,电子邮件,ip";
            this.DTable1.Edit_EnableAdd=true;								//开启添加功能
            // Counting from 0 in Edit_FieldList: 3 is 表情_id, filled through dbselectvalue from a
            // 表情表 query; 4 is 内容; 6 is 电子邮件; and 7 is ip, whose autovalue is the client address
            // read from the request each time the page loads.
            this.DTable1.Edit_FieldFormat = "3||dbselectvalue|select bq_id,表情说明 from 表情表 order by bq_id desc|||||^4||htmledit|./l_imge/||||||^6||email||||||||^7||autovalue|"+this.Page.Request.UserHostAddress.ToString()+"|||||||";

		    // These image paths start with ./houtai/ because this page sits one folder above the
		    // admin pages, which use ./img/ directly.
		    this.DTable1.List_FieldFormat = "3||urlimage|./houtai/img/|./houtai/img/img_sl/||||";
			this.DTable1.Show_FieldFormat = "3||urlimage|./houtai/img/|./houtai/img/img_sl/||||";

        
			
			this.DTable1.Edit_URL_AddEnd="show.aspx";
			

			this.DTable1.List_Sty_Table="width='100%'  border='0' cellpadding='5' align=center";
			this.DTable1.List_Sty_Title=" bgcolor=''";
			this.DTable1.List_Sty_Row1="";
			this.DTable1.List_Sty_Row2="";
		
			//重定义编辑页
			this.DTable1.Edit_Templ="|moban.htm";

			
			// Set to false, so the add form leaves out the post-and-add-new button.
			this.DTable1.Edit_EnablePostAndAddNewButton=false;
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
