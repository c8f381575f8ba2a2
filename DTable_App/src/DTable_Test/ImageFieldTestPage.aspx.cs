/*
 * Lists and edits the 图片字段测试 table, with two columns holding file paths. In the list, one column
 * renders as an image and one as a link. In the editor, both columns take uploads into userfile/,
 * and one of them also uses a mini folder.
 */
using System;
using System.Data.SqlClient;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace DTable_App.DTable_Test
{
	/// <summary>
	/// ImageFieldTestPage 的摘要说明。
	/// </summary>
	public class ImageFieldTestPage : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
      Dmenu1.Sty_UrlTarget="_self";
      Dmenu1.List_restriction="menu_lb='dtable4.0示例'";
      
			DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;

			DTable1.TableName = "图片字段测试";
			DTable1.List_SQL = "select id,姓名,简介,身份证复印件 from 图片字段测试 order by id desc";
			// Counting List_SQL's columns from zero, 3 is 身份证复印件, shown as an image from the
			// userfile/mini/ and userfile/ paths, and 2 is 简介, rendered as a link into userfile/.
			DTable1.List_FieldFormat = "3||urlimage|userfile/mini/|userfile/|target=_blank||||^2||linkfield|userfile/|2|target=_blank||||";
			DTable1.Edit_EnableAdd = true;
			DTable1.Edit_EnableEdt = true;
			DTable1.ShowBtn_All = true;

			DTable1.Edit_FieldList = "id,姓名,简介,身份证复印件";
			// Edit_FieldList uses the same order as the list, so 2 is 简介 and 3 is 身份证复印件. Only the
			// 3 entry names the userfile/mini/ folder.
			DTable1.Edit_FieldFormat = "2||urlfile|userfile/|||上传您的简历,word文件|^3||urlfile|userfile/||userfile/mini/||";			
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
