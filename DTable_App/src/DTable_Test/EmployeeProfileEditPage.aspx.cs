/*
 * Sets up an add and edit form for the 个人资料 table that uses an external template. The field format
 * string gives most edited fields their own editor, such as a password, a rich-text editor, a
 * yes/no choice, e-mail, fixed choices, uploads, defaults, a lookup and a checkbox list.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;

namespace DTable_App.DTable_Test
{
	/// <summary>
	///EmployeeProfileEditPage 的摘要说明。
	/// </summary>
	public class EmployeeProfileEditPage : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;


		private void Page_Load(object sender, System.EventArgs e)
		{
		  DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;
		  DTable1.TableName = "个人资料";
		  DTable1.List_SQL = "select id,姓名,出生日期,当前月薪,是否党员 from 个人资料 order by id desc";
			DTable1.Edit_FieldList = "id,姓名,密码,简介,出生日期,是否党员,手机,电子邮件,当前月薪,近照,证书图片,最后一次登录,登录次数,上级,个人喜好"; //指定显示及编辑哪些字段
      // Positions count from zero in Edit_FieldList. 11 is 最后一次登录, defaulted to the client address
      // read from Request.UserHostAddress on each request; 12 is 登录次数, defaulted to 0.
      DTable1.Edit_FieldFormat = "1||userid|姓名|2|12||^2||password|md5|6|15||^3||htmledit|htmlimg/||||^5||boolean|是|否|||^7||email|||||^8||selectvalue|@@1000.0000@@1500.0000@@3000.0000@@5000.0000@@8000.0000||||^10||urlfile|default_fd|true|default_fd/mini/|上传|^11||defaultvalue|" + this.Page.Request.UserHostAddress + "|true|||^12||defaultvalue|0|true|||^13||dbselectvalue|select id,姓名 from 个人资料 order by id desc|select id,姓名 from 个人资料 where 姓名 like '%@@%' order by id desc|||^14||checkboxlist|select 技术,技术,类别 from 技术 order by 类别||||";

			DTable1.Edit_EnableAdd = true;
			DTable1.Edit_EnableEdt = true;
			DTable1.ShowBtn_All = true;
			DTable1.Edit_Templ = "|ae015.htm";//不带任何路径设置时该路径为本页
			
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
