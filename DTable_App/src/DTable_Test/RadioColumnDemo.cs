/*
 * Configures Dmenu1 and a 图片字段测试 table on load, showing two image columns and a radio column. The
 * set-up matches the checkbox page except for the List_NumCol keyword.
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
	/// RadioColumnDemo 的摘要说明。
	/// </summary>
	public class RadioColumnDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu2;
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			 Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			 Dmenu1.Sty_UrlTarget="_self";
			 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			 DTable1.ConnStr=sharecode.DataconnectString;
			 DTable1.TableName="图片字段测试";
			 DTable1.List_SQL="select id,姓名,近照,身份证复印件 from 图片字段测试 order by id desc";
			 // The 3 and 2 line up with 身份证复印件 and 近照 in List_SQL.
			 DTable1.List_FieldFormat="3||urlimage|userfile/mini/|userfile/|target=_blank||||^2||imagefield|近照||||||||";
			 // The radio keyword selects the column kind, and the empty pipe slots after it are
			 // left blank.
			 DTable1.List_NumCol="radio||||||||";


		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// OnInit wires Page_Load through InitializeComponent before base.OnInit runs, so the
		/// handler is in place when Load fires later in the request.
		/// </summary>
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
