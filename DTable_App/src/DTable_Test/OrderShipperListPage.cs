/*
 * Shows 订单查询 joined with 运货商 in a grid with add, edit and delete on. Dates, freight and the urgent
 * flag are edited in place. The list shows the shipper's company name, while the update query
 * selects the raw 运货商 id at the same position. That way the grid's select box writes back the key
 * rather than the name.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DTable_App.DTable_Test
{
	/// <summary>
	/// OrderShipperListPage 的摘要说明。
	/// </summary>
	public class OrderShipperListPage : System.Web.UI.Page
	{
		protected dmenu.Dmenu Dmenu1;
		protected dtable.dTable DTable1;

      
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			//和DTable没什么关系，用来做Dmneu演示
			Dmenu1.Data_DataconnectString=sharecode.DataconnectString;
			Dmenu1.Sty_UrlTarget="_self";//打开方式
			Dmenu1.List_restriction="menu_lb='dtable4.0示例'";//采用目录表中的什么分类

			
			DTable1.ConnStr=sharecode.DataconnectString;
			DTable1.TableName="订单查询";
			// The inner join drops orders whose 运货商 has no match in 运货商.
			DTable1.List_SQL="select 订单id,客户id,订购日期,到货日期,b.公司名称,运货费,紧急  from 订单查询 a inner join 运货商 b on a.运货商=b.运货商id order by a.订单id desc";
			DTable1.List_StyNum=22;
			DTable1.DataGrid_FirstCol=1;
			DTable1.DataGrid_FirstRow=1;
			DTable1.DataGrid_LastCol=5;
			DTable1.Edit_EnableDel=true;
			DTable1.Edit_EnableEdt=true;
			DTable1.Edit_EnableAdd=true;
			// Positions follow DataGrid_UpDateSqlText. 2 and 3 are dates limited to the range
			// 1900-1-1 to 2005-12-5. 5 (运货费) is numeric from -10 to 99999, with 4 and ￥. 4 (运货商)
			// is a select whose option values 1–3 stand for shipper ids. 6 (紧急) is a 是/否 checkbox.
			DTable1.DataGrid_FieldFormat="2|datetime|true|1900-1-1|2005-12-5||||^3|datetime|true|1900-1-1|2005-12-5||||^5|numeric|true|-10|99999|4|￥||^4|select|false|<select><option value='1'>急速快递</option><option value='2'>统一包裹</option><option value='3'>联邦货运</option></select>|||||^6|checkbox|false|是|否||||";
			// The columns line up one for one with List_SQL, except that position 4 is the 运货商 key
			// instead of 公司名称.
			DTable1.DataGrid_UpDateSqlText="select 订单id,客户id,订购日期,到货日期,运货商,运货费,紧急  from 订单查询";
			// Displays the 紧急 flag as 是 or 否 in the read-only list.
			DTable1.List_FieldFormat="6||boolean|是|否|||";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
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
