/*
 * Lists and edits the 发货单 table. The editor and the detail view show the same four fields, and the
 * 发货日期 field gets a preset value taken from the server clock.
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
///ShipmentListPage 的摘要说明。
/// </summary>
public class ShipmentListPage : System.Web.UI.Page
{
protected dmenu.Dmenu Dmenu1;
protected dtable.dTable DTable1;


private void Page_Load(object sender, System.EventArgs e)
{
  Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
  Dmenu1.Sty_UrlTarget="_self";
  Dmenu1.List_restriction="menu_lb='dtable4.0示例'";
 DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;
 DTable1.TableName = "发货单";
 DTable1.List_SQL = "select 发货单_ID,货主名称,发货日期,订单ID from 发货单 order by 发货单_ID desc";
 DTable1.Edit_EnableEdt = true;
 DTable1.Edit_EnableAdd = true;
 DTable1.ShowBtn_All = true;

 DTable1.Edit_FieldList = "发货单_ID,货主名称,发货日期,订单ID";
 DTable1.Show_FieldList = "发货单_ID,货主名称,发货日期,订单ID";
 // Position 2 in Edit_FieldList is 发货日期. DateTime.Now.ToString() is evaluated on every request, so
 // the value is the server time at page load, formatted by the current culture.
 DTable1.Edit_FieldFormat = "2||autovalue|" + System.DateTime.Now.ToString() + "|||||";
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
