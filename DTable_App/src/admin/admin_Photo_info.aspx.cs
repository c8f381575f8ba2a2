/*
 * Admin page for photo album comments, behind 在线相册评论管理, listing each comment with the 照片主题 of its
 * photo, newest first.
 */
namespace DTable_App.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		admin_Photo_info 的摘要说明。
	/// </summary>
	public class admin_Photo_info : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("在线相册评论管理");
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.TableName="DTable_Photo_info";
			// The inner join on 照片id means a comment whose photo row no longer exists is not
			// listed.
			DTable1.List_SQL="select a.id,a.评论人,a.评论,a.发布时间,a.IP地址,b.照片主题 from DTable_Photo_info a inner join DTable_Photo b on a.照片id=b.id order by a.id desc";
			DTable1.AdminMode=true;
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
