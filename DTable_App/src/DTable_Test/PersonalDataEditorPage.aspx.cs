/*
 * Edits four columns of 个人资料 next to the category-limited menu. Edit_FieldFormat is built in two
 * steps: first the 姓名 and 个人喜好 entries, then a password entry for 密码 appended with '+='.
 * Show_FieldList is emptied, and Menu_Enable is turned on.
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
///PersonalDataEditorPage 的摘要说明。
/// </summary>
public class PersonalDataEditorPage : System.Web.UI.Page
{
protected dmenu.Dmenu Dmenu1;
protected dtable.dTable DTable1;

private void Page_Load(object sender, System.EventArgs e)
{
 Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
 Dmenu1.Sty_UrlTarget="_self";
 Dmenu1.List_restriction="menu_lb='dtable4.0示例'";


 DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;
 DTable1.TableName = "个人资料";
 DTable1.List_SQL = "select id,姓名,密码,个人喜好 from 个人资料 order by id desc";
 DTable1.Show_FieldList = "";
 DTable1.Menu_Enable = true;

 DTable1.Edit_FieldList = "id,姓名,密码,个人喜好"; //指定显示及编辑哪些字段
 // Positions count from zero in Edit_FieldList, so 1 is 姓名, checked with the quoted message, and 3
 // is 个人喜好, filled from the 技术 query.
 DTable1.Edit_FieldFormat = "1||userid|姓名|2|12|请输入合法的英文字母和数字|style='width=100%'|^3||checkboxlist|select 技术,技术,类别 from 技术 order by 类别|||选择您喜欢的技术,非必填项|";//对应Edit_FieldList内设置的字段名
 DTable1.Edit_EnableAdd = true;
 DTable1.Edit_EnableEdt = true;
 DTable1.ShowBtn_All = true;

 //外部编辑控件设置后，如果要保持附加功能可以+= 如：DTable1.Edit_FieldFormat += "||collarfree||||||";
 DTable1.Edit_FieldFormat += "^2||password|md5|1|20|||";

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

}//end class
}//end namespace
