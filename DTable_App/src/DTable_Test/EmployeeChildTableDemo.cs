/*
 * Sets up the menu and a 雇员 list with a child query over 订单 attached. Two click settings both name
 * showchildclick.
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
    /// EmployeeChildTableDemo 的摘要说明。
    /// </summary>
    public class EmployeeChildTableDemo : System.Web.UI.Page
    {
        protected dmenu.Dmenu Dmenu1;
        protected dtable.dTable DTable1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            Dmenu1.Data_DataconnectString = sharecode.DataconnectString;
            Dmenu1.Sty_UrlTarget = "_self";
            Dmenu1.List_restriction = "menu_lb='dtable4.0示例'";

            DTable1.ConnStr = sharecode.DataconnectString;
            DTable1.TableName = "雇员";
            DTable1.List_SQL = "select 雇员id,姓氏 + 名字 as 姓名,职务,尊称,出生日期,城市,分机 from 雇员 order by 雇员id desc";
            // The query text ends at where 雇员ID and is followed by empty pipe-separated slots, so
            // the value it compares against is not part of this string.
            DTable1.List_Child = "select 订单id,订购日期,到货日期,运货费,货主名称,货主城市,货主地区,货主邮政编码,货主国家,雇员ID from 订单 where 雇员ID|||";
            // Two ^-separated segments, each holding a pair of numbers, the name showchildclick
            // and a label slot. Only the first segment fills the label, with 子表点击演示.
            DTable1.List_Child_Click = "2|1|showchildclick|子表点击演示^4|5|showchildclick|";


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
