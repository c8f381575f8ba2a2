/*
 * Configures a dTable control on page load to list rows of the 属性 table with search fields, a
 * child-table query, a right-click menu setting and paging options. Edit, delete, show and list
 * flags are turned on only when the session user is demoadmin. OnInit calls InitializeComponent,
 * which hooks Page_Load to the Load event, so every request applies these settings during its Load
 * phase.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace mydtable
{
	public class AttributePage : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (sharecode.GetSessionValue("mydtable_user") == "demoadmin")
            {
                this.DTable1.AE_EnableDelete = true;
                this.DTable1.AE_EnableEdit = true;
                this.DTable1.Show_Enable = true;
                this.DTable1.List_Enable = true;
            }


            this.DTable1.DataConnectString = sharecode.DataconnectString;//数据连接

            this.DTable1.TableName = "属性";//表名
            this.DTable1.List_SqlText = "select sx_id,属性,分类 from 属性 order by sx_id";//操作数据表的SQL语句,注意:从表要在前面加上有效的主键标识
            this.DTable1.List_Style = 1;
            this.DTable1.List_SearchMode = 3;
            // Three search entries are separated by ^, and each has three parts separated by |,
            // the second naming a column of 属性.
            this.DTable1.List_SearchSet = "属性_dtablestring|属性|like^属性说明_dtablestring|属性说明|like^分类_dtablestring|分类|like";
            this.DTable1.List_EnableRightMenu = true;
            this.DTable1.List_ChildTable_Set = "select sx_id,属性说明,sx_id from 属性 where sx_id||";
            this.DTable1.fydh_ViewMode = 3;
            this.DTable1.Fydh_ShowAll = true;

		}
		
		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
