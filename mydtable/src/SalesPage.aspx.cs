/*
 * Configures a dTable control to list every row of the [1997年产品销售额] table with a page size of 500.
 * Edit, delete, show and list flags are turned on only for the demoadmin session user. Page_Load
 * is hooked to Load by InitializeComponent during OnInit.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace mydtable
{
	public class SalesPage : System.Web.UI.Page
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

            this.DTable1.TableName = "[1997年产品销售额]";//表名
            this.DTable1.List_SqlText = "select * from [1997年产品销售额]";//操作数据表的SQL语句
            this.DTable1.List_PageSize = 500;
            // List_AutoSum_No and List_FormatCur_No both use 3, the second wrapped in |
            // delimiters, with ￥ as the currency string.
            this.DTable1.List_AutoSum_No = 3;
            this.DTable1.List_FormatCur_No = "|3|";
            this.DTable1.List_FormatCur_str = "￥";
            this.DTable1.List_Style = 4;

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
