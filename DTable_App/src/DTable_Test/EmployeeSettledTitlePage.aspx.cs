/*
 * Lists five 雇员 columns, newest 雇员ID first, next to the category-limited menu. List_SettledTitle
 * is set to 300px and the page size to 50, so many rows appear under one fixed header.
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
/// EmployeeSettledTitlePage 的摘要说明。
/// </summary>
public class EmployeeSettledTitlePage : System.Web.UI.Page
{
  protected dmenu.Dmenu Dmenu1;
  protected dtable.dTable DTable1;

  private void Page_Load(object sender, System.EventArgs e)
  {
    Dmenu1.Data_DataconnectString = DTable_Test.sharecode.DataconnectString;
    Dmenu1.Sty_UrlTarget="_self";
    Dmenu1.List_restriction="menu_lb='dtable4.0示例'";

    DTable1.ConnStr = DTable_Test.sharecode.DataconnectString;
			
    DTable1.TableName = "雇员";
    DTable1.List_SQL = "select 雇员ID,姓氏,名字,职务,尊称  from 雇员 order by 雇员ID desc";
    // The "300px" value is passed to DTable1 as given; Page_Size 50 gives it enough rows to
    // scroll.
    DTable1.List_SettledTitle="300px";
    DTable1.Page_Size = 50;			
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
