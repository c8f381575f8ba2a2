/*
 * Admin grid for album photos under 在线相册记录管理, listing each photo with its category name and a
 * thumbnail, newest first.
 */
namespace DTable_App.admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		admin_photo 的摘要说明。
	/// </summary>
	public class admin_photo : System.Web.UI.Page
	{
        protected dtable.dTable DTable1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			sharecode.CheckAdmin();
			sharecode.CheckAdminQx("在线相册记录管理");
			
			DTable1.ConnStr = sharecode.ConnStr;
			DTable1.TableName="DTable_Photo";
			// The thumbnail tag is built in SQL from 发布人 and 照片地址. For example, poster u1 with
			// file a.jpg gives <img src=../DTablePhoto/img_user/u1/mini/a.jpg>.
			DTable1.List_SQL="select a.id,a.照片主题,a.点击率,a.发布人,a.发布时间,a.本类首页显示,a.公开,b.照片类别,'<img src=../DTablePhoto/img_user/' + a.发布人 + '/mini/' + a.照片地址 + '>' as 照片地址 from DTable_photo a inner join DTable_photo_Kind b on a.类别=b.id order by a.id desc";
			// Indexes 5 and 6 in List_SQL are 本类首页显示 and 公开.
			DTable1.List_FieldFormat="5||boolean|是|否|||^6||boolean|是|否|||";
			DTable1.Edit_FieldFormat="8||boolean|是|否|||^9||boolean|是|否|||";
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
