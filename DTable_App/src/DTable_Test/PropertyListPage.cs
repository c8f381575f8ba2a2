/*
 * Lists the 属性 table with search, sorting, Excel export and the control's menu. Edit, add and
 * delete are granted to one hard-coded session user name and explicitly turned off for everyone
 * else. The edit and detail views add an image upload and a link field, whose format numbers refer
 * to positions in Edit_FieldList.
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
	/// PropertyListPage .
	/// </summary>
	public class PropertyListPage : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Unlike the other demo pages, this one sets the three switches in both branches, so
			// the result does not depend on the control's defaults.
			if(sharecode.GetSessionValue("mydtable_user")=="garravex")
			{
				DTable1.Edit_EnableDel=true;
				DTable1.Edit_EnableEdt=true;
				DTable1.Edit_EnableAdd=true;
			}
			else
			{
				DTable1.Edit_EnableDel=false;
				DTable1.Edit_EnableEdt=false;
				DTable1.Edit_EnableAdd=false;
			}
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="属性";
			DTable1.List_SQL="select sx_id,v5属性 as [5.0属性],v5测试版属性 as [5.0测试版属性],v4属性 as [4.0属性],属性说明 from 属性 order by sx_id desc";
			DTable1.List_StyNum=2;
			DTable1.Search_Mode=1;
			// Column 4 (属性说明) is hidden in the list. Columns 1–3 use the text format with the
			// values 1000 and 4.
			DTable1.List_FieldFormat="4||hiddenfield|||||^1||text|1000|4|||^2||text|1000|4|||^3||text|1000|4|||";
			// Each ^-separated entry names a column with its _dtablestring suffix, the label
			// shown, and like as the match operator. That makes four text searches.
			DTable1.Search="v4属性_dtablestring|4.0属性名称|like^v5测试版属性_dtablestring|5.0测试版属性|like^v5属性_dtablestring|5.0属性|like^属性说明_dtablestring|属性说明|like";
			DTable1.Search_Mode=2;
			DTable1.List_EnableSort=true;
			DTable1.ShowBtn_All=true;
			// Enables export of all rows as ms-excel, offered as a save-as download named
			// DTable属性对照表.xls.
			DTable1.List_Out="Enable|ms-excel|saveas|DTable属性对照表.xls|all";
			DTable1.Edit_FieldFormat="7||urlfile|sximages/||sximages/mini/||";
			// In Edit_FieldList, 7 is 相关图片, shown from the mini and full image folders in a new
			// window. 6 is 相关示例, shown as a link opening in _blank.
			DTable1.Show_FieldFormat="7||urlimage|sximages/mini/|sximages/|_blank||^6||linkfield||6|_blank||";
			DTable1.Edit_FieldList="sx_id,v4属性,v5测试版属性,v5属性,属性说明,属性类别,相关示例,相关图片";
			DTable1.Menu_Enable=true;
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
