/*
 * Configures DTable1 as an add-only form that inserts one row into DTable_user, with editing and
 * deleting turned off. The settings are applied on every request, including the post that adds the
 * record.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DTable_App.register
{
	/// <summary>
	/// reg 的摘要说明。
	/// </summary>
	public class reg : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{			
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.TableName="DTable_user";
			DTable1.List_SQL="select top 1 * from DTable_user";
			DTable1.Edit_EnableAdd=true;
			DTable1.Edit_EnableDel=false;
			DTable1.Edit_EnableEdt=false;
			DTable1.Edit_Sty_Table=true;
			DTable1.Edit_FieldList="id,用户名,密码,性别,邮箱";
			// Entries 1 and 2 carry the same 5 and 25 bounds that login.aspx checks for the name
			// and password, and entry 2 is marked md5.
			DTable1.Edit_FieldFormat="1||userid|用户名|5|25||^2||password|md5|5|25||^3||boolean|男|女|||^4||email|||||";
			DTable1.List_StyNum=2;
			DTable1.Edit_EnablePostAndAddNewButton=false;
			// On the adding post, field1 holds the posted value, which goes to login.aspx as
			// userid. There Page_Load copies it into the name box. On a first visit it is empty.
			DTable1.Edit_AddFinish_Script="parent.document.location.replace('login.aspx?userid="+sharecode.GetFormValue("field1")+"');";
		}
	}
}
