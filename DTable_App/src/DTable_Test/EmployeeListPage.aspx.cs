/*
 * On every load, configures a menu control and a table control from one shared connection string,
 * giving the table a fixed table name, listing query and field lists, with edit, add and all
 * buttons on.
 */
namespace DTable_App.DTable_Test
{
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using dmenu;
    using dtable;
    using filemanager;

    public class EmployeeListPage : Page
    {
        protected Dmenu Dmenu1;
        protected dTable DTable1;

        private void Page_Load(object sender, EventArgs e)
        {
            this.Dmenu1.Data_DataconnectString = sharecode.DataconnectString;
            this.Dmenu1.Sty_UrlTarget = "_self";
            this.Dmenu1.List_restriction = "menu_lb='dtable4.0示例'";
            this.DTable1.ConnStr = sharecode.DataconnectString;
            this.DTable1.TableName = "雇员";
            // The listing shows rows with the highest ID first.
            this.DTable1.List_SQL = "select 雇员ID,姓氏,名字,职务,尊称  from 雇员 order by 雇员ID desc";
            this.DTable1.Edit_EnableEdt = true;
            this.DTable1.Edit_EnableAdd = true;
            this.DTable1.ShowBtn_All = true;
            this.DTable1.Edit_FieldFormat = "1||userid|姓氏|1|10||||";
            this.DTable1.Edit_FieldList = "雇员ID,姓氏,名字,职务,尊称";
            this.DTable1.Show_FieldList = "雇员ID,姓氏,名字,职务,尊称";
        }

        protected override void OnInit(EventArgs e)
        {
            // Wiring Page_Load here, before base.OnInit, ensures it runs on Load.
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
