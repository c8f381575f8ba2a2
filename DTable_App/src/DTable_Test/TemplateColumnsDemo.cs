/*
 * Lays out wjzx_tb rows through an HTML row template instead of plain columns, two records across,
 * with the picture link shown through urlimage.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// TemplateColumnsDemo 的摘要说明。
	/// </summary>
	public class TemplateColumnsDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			 Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			 Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 DTable1.ConnStr=sharecode.DataconnectString;
			 DTable1.TableName="wjzx_tb";
			 // Rows without 图片链接 are left out, and 点击 is renamed 关注程度 for display.
			 DTable1.List_SQL="select wjzx_id,玩具名称,图片链接,内装产品数量,生产厂家,市场价,酷玩价,点击 as 关注程度,说明 from wjzx_tb where 图片链接 is not null order by wjzx_id";
			 DTable1.List_FieldFormat="2||urlimage|images/wjzx/|||width=80|";
			 // Each @@fieldvalueN@@ lines up with the column at zero-based position N of List_SQL,
			 // so 1 is 玩具名称 and 8 is 说明. wjzx_id at position 0 is not placed.
			 DTable1.List_Templ_Tr1="<tr><td valign=top><table border='0' cellpadding='0' cellspacing='0' width=100%><tr><td colspan='2' valign='top' bgcolor=#EEEEEE>@@fieldvalue1@@</td></tr><tr><td valign='top'>【内装产品】 @@fieldvalue3@@个<br>【生产厂家】@@fieldvalue4@@<br>【市场价格】￥@@fieldvalue5@@元<br>【酷玩价格】￥@@fieldvalue6@@<br>【关注程度】@@fieldvalue7@@次<br>【相关说明】@@fieldvalue8@@ <br></td><td valign='top' width=80>@@fieldvalue2@@</td> </tr></table></td></tr>";
			 // Both row templates are the same string, so every row uses identical markup.
			 DTable1.List_Templ_Tr2=DTable1.List_Templ_Tr1;
			 DTable1.List_Templ_Col=2;

			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
