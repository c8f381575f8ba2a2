/*
 * Configures a 个人资料 table with a search form over four fields and an edit form over fifteen
 * fields. Each edit field gets its own input kind through Edit_FieldFormat.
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
	/// SearchEditFieldsDemo 的摘要说明。
	/// </summary>
	public class SearchEditFieldsDemo : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="个人资料";
			DTable1.List_SQL="select id,姓名,出生日期,是否党员,电子邮件 from 个人资料 order by id desc";
			DTable1.Search_Mode=1;
			// Each search segment names a column with a type suffix such as _dtablestring, then a
			// label and an operator. The 姓名 segment also gives a select DISTINCT query and a
			// prompt for its choices.
			DTable1.Search="姓名_dtablestring|姓名|like|select DISTINCT 姓名,姓名 from 个人资料 order by 姓名|请选择姓名|^出生日期_dtabletime|生日|=^是否党员_dtableboolean|是党员|=|是|否^电子邮件_dtablestring|邮件|like";
			DTable1.Edit_EnableAdd=true;
			DTable1.Edit_EnableEdt=true;
			DTable1.ShowBtn_All=true;
			DTable1.Edit_FieldList="id,姓名,密码,简介,出生日期,是否党员,手机,电子邮件,当前月薪,近照,证书图片,最后一次登录,登录次数,上级,个人喜好";
			// Numbers line up with positions in Edit_FieldList, not List_SQL: 2 is 密码, 8 is 当前月薪,
			// 13 is 上级 and 6 is 手机. The segments need not be in order. In the second dbselectvalue
			// query, @@ sits inside the like pattern.
			DTable1.Edit_FieldFormat="2||password|md5|6|15|请输入英文字母,数字.6-15位|^3||htmledit|htmlimg/|||可以更改样式|^5||boolean|是|否|||^7||email||||请输入合法的电子邮件地址|^8||selectvalue|@@1000.0000@@1500.0000@@3000.0000@@5000.0000@@8000.0000|||selectvalue设置了几个常用的下拉选项。|^10||urlfile|default_fd|true|default_fd/mini/|上传|^12||unique|登录次数|number|true||不能更改|^13||dbselectvalue|select id,姓名 from 个人资料 order by id desc|select id,姓名 from 个人资料 where 姓名 like '%@@%' order by id desc||请选择上级,如果不存在请不要选择|^14||checkboxlist|select 技术,技术,类别 from 技术 order by 类别|||选择您喜欢的技术,非必填项|^6||unique|手机|string|true||";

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
