/*
 * Admin page that sets up DTable1 over 留言板 joined to 表情表, so rows can be listed, searched by 标题,
 * shown, added, edited and deleted, with 表情_id chosen from a 表情表 query when editing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dtableguest.html.houtai
{
	/// <summary>
	/// ly_gl 的摘要说明。
	/// </summary>
	public class ly_gl : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
            this.DTable1.ConnStr = sharecode.DataconnectString;		//数据库连接
            this.DTable1.TableName = "留言板";							//对应的数据表名

            // The inner join drops any 留言板 row whose 表情_id has no matching bq_id, so such rows
            // appear in neither the list nor the show view.
            this.DTable1.List_SQL = "select a.ly_id,a.标题,a.作者,b.表情,a.电子邮件,a.日期,a.注销 from 留言板 a inner join 表情表 b on a.表情_id=b.bq_id order by a.ly_id desc";	//列表的SQL语句

            this.DTable1.Edit_EnableAdd = true;								//开启添加功能
            this.DTable1.Edit_EnableDel = true;								//开启删除功能
            this.DTable1.Edit_EnableEdt = true;								//开启修改功能

            this.DTable1.ShowBtn_All = true;			

            // The text ends at "where a.ly_id=", so it is a complete query only once a key value
            // follows it.
            this.DTable1.Show_SQL = "select a.ly_id,a.标题,a.作者,b.表情,a.内容,a.电子邮件,a.日期,a.注销,a.ip from 留言板 a inner join 表情表 b on a.表情_id=b.bq_id where a.ly_id=";   //显示的SQL

            this.DTable1.Edit_FieldList = "ly_id,标题,作者,表情_id as 表情,内容,日期,联系电话,电子邮件,ip,注销";
            // Entries are joined with ^ and count from 0 in Edit_FieldList: 3 is 表情_id, 4 is 内容
            // and 7 is 电子邮件, matching the dbselectvalue, htmledit and email types.
            this.DTable1.Edit_FieldFormat = "3||dbselectvalue|select bq_id,表情说明 from 表情表 order by bq_id desc|||||^4||htmledit|./l_imge/||||||^7||email||||||";
	
		    this.DTable1.Search_Mode=2;				//数据库查询方式
            this.DTable1.Search="标题_dtablestring|标题|like";
			this.DTable1.List_FieldFormat = "3||urlimage|./img/|./img/img_sl/||||";
			this.DTable1.Show_FieldFormat = "3||urlimage|./img/|./img/img_sl/||||";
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
