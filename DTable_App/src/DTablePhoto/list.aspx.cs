/*
 * Renders one owner's photo album page, the owner being named by the user query value. A single
 * parameterized command on one connection first reads photo and album counts for that owner, then
 * the five most-clicked photos the viewer may see. The album grid is then left to DTable1, through
 * a list query and an HTML row template. What is visible depends on the session user: anonymous
 * visitors see only public albums and photos, while a logged-in viewer also sees items that name
 * them in 允许用户, plus everything they own. A script sets the document title at the end.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Text;


namespace DTable_App.DTablePhoto
{
	/// <summary>
	/// list?列出指定用户管理的相册列表
	/// 自动显示主人的所有公开分类，对于访问者还可以显示出访问者可查看（分类中指定）的分类列表。
	/// </summary>
	public class list : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.WebControls.Label L_loginInfo;
		protected System.Web.UI.WebControls.Label L_hys;
		protected System.Web.UI.WebControls.Label L_lastuser;
		protected System.Web.UI.WebControls.Label L_today;
		protected System.Web.UI.WebControls.Label L_zts;
		protected System.Web.UI.WebControls.Label L_yesday;
		protected dtable.dTable DTable1;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label L_hideinput;
		protected System.Web.UI.WebControls.Label L_addnew;
		protected System.Web.UI.WebControls.Label L_yhm;
		protected System.Web.UI.WebControls.Label L_top5;

		protected System.Web.UI.WebControls.Label L_gks;
		protected System.Web.UI.WebControls.Label L_wgks;
		protected System.Web.UI.WebControls.Label L_xcs;
		protected System.Web.UI.WebControls.Label L_zs;

		/// <summary>
		/// Doubles single quotes for use inside a SQL string literal; null becomes an empty string.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		private static string ScriptText(string value)
		{
			if (value==null)
				return "";
			StringBuilder sb=new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c=='\\' || c=='\'' || c=='"' || c=='<' || c=='>' || c=='&' || c<' ')
					sb.AppendFormat("\\u{0:x4}",(int)c);
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DTable1.ConnStr=sharecode.ConnStr;
			DTable1.TableName="DTable_Photo_Kind";

			string DTABLE_UID=sharecode.GetQueryStringValue("user");
			string DTABLE_USER=sharecode.GetSessionValue(sharecode.strUserSName);

			if (DTABLE_UID=="")
				sharecode.OutMsgBox("传入的参数错误",true);
			
			this.L_user.Text="<a href=list.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID)+">"+ this.Page.Server.HtmlEncode(DTABLE_UID) +"</a>";
			this.L_addnew.Text="<a href=add.aspx?addnew=true&type=xc&user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&furl=list.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID) +">"+ this.L_addnew.Text +"</a>";

			this.Page.Response.Cookies[sharecode.strFromUrlSName].Value=this.Page.Request.Url.AbsoluteUri.ToString();
			this.Page.Response.Cookies[sharecode.strFromUrlSName].Expires=System.DateTime.Now.AddMinutes(20);

			//用户统计开始
			string strme=System.DateTime.Now.ToString("yyyy-MM-dd");

			SqlConnection conn=new SqlConnection(sharecode.ConnStr);
			// The four counts are subqueries that do not depend on the outer row, so top 1 only
			// serves to yield a single row. If DTable_Photo_kind has no rows at all, nothing comes
			// back and the labels keep their markup text.
			SqlCommand cmd=new SqlCommand("select top 1 "+
				"(select count(*) from DTable_Photo b where 发布人=@uid) as 照片总数,"+
				"(select count(*) from DTable_Photo b where 发布人=@uid and 公开=1) as 公开数,"+
				"(select count(*) from DTable_Photo b where 发布人=@uid and 发布时间 between '"+ strme +" 0:00:00' and '"+ strme +" 23:59:59') as 今日上传数,"+
				"(select count(*) from DTable_Photo_Kind where 所有人=@uid) as 相册总数 from DTable_Photo_kind a",conn);
			cmd.Parameters.AddWithValue("@uid",DTABLE_UID);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();

			if (dr.Read() ==true)
			{
				L_zs.Text=dr.GetValue(0).ToString();
				L_gks.Text=dr.GetValue(1).ToString();
				L_today.Text=dr.GetValue(2).ToString();
				// The private count is total minus public: 10 photos with 7 public gives 3.
				L_wgks.Text=Convert.ToString(dr.GetInt32(0) - dr.GetInt32(1));
				L_xcs.Text=dr.GetValue(3).ToString();
			}
			dr.Close();

			if (DTABLE_USER !="")
			{
				// A logged-in viewer also sees photos they posted or whose 允许用户 comma list names
				// them: for bob, ',amy,bob,' is like '%,bob,%'. @uid is still in the parameter
				// collection from the first query.
				cmd.CommandText="select top 5 a.id,a.照片主题,a.说明,a.照片地址,a.点击率,a.发布时间,b.照片类别 from DTable_Photo a inner join DTable_Photo_Kind b on a.类别=b.id where a.发布人=@uid and (a.公开=1 or a.发布人=@user or ',' + a.允许用户 + ',' like '%,' + @user + ',%') order by a.点击率 desc";
				cmd.Parameters.AddWithValue("@user",DTABLE_USER);
			}
			else
			{
				cmd.CommandText="select top 5 a.id,a.照片主题,a.说明,a.照片地址,a.点击率,a.发布时间,b.照片类别 from DTable_Photo a inner join DTable_Photo_Kind b on a.类别=b.id where a.发布人=@uid and a.公开=1 order by a.点击率 desc";
			}
			
			dr=cmd.ExecuteReader();
			StringBuilder sbhtml=new StringBuilder();

			while (dr.Read() ==true)
			{
				strme=dr.GetValue(2).ToString().Replace("<br>","").Replace("'","")+"\n发布："+ dr.GetValue(5).ToString() +"\n点击："+ dr.GetValue(4).ToString();

				// Each thumbnail is taken from the owner's mini folder, with the user name escaped
				// for use in the path.
				sbhtml.Append("<td align=center><img src=\"img_user/"+ Uri.EscapeDataString(DTABLE_UID) +"/mini/"+ dr.GetValue(3).ToString() +"\" border=\"0\"><br>"+ this.Page.Server.HtmlEncode(dr.GetValue(1).ToString()) +"["+ this.Page.Server.HtmlEncode(dr.GetValue(6).ToString()) +"]</td>");
			}
			dr.Close();

			cmd.Dispose();
			conn.Close();
			conn.Dispose();

			// When no photo is visible, L_top5 is left unchanged.
			if (sbhtml.Length>0)
				this.L_top5.Text="<table border=0><tr>" + sbhtml.ToString() +"</tr></table>";

			//开始显示相册
			
			
			if (DTABLE_USER !="")
			{
				// Values are spliced into the query through SqlText. For a logged-in viewer the
				// cover picture may come from any photo in the album; for anonymous visitors, only
				// from public ones. 照片数 counts all photos in both cases.
				DTable1.List_SQL="select a.id,a.照片类别,(select count(*) from DTable_Photo b  where b.类别=a.id) as 照片数,(select top 1 c.照片地址 from DTable_Photo c where c.照片地址 is not null and c.类别=a.id   order by c.本类首页显示 desc,c.id desc) as 封面照片,a.id,a.本类说明 from DTable_Photo_Kind a where a.所有人 ='"+ SqlText(DTABLE_UID) +"' and (a.公开=1 or (',' + a.允许用户 + ',') like '%,"+ SqlText(DTABLE_USER) +",%' or 所有人='"+ SqlText(DTABLE_USER) +"') order by a.id desc";
				this.L_yhm.Text=DTABLE_USER;
			}
			else
				this.DTable1.List_SQL="select a.id,a.照片类别,(select count(*) from DTable_Photo b  where b.类别=a.id) as 照片数,(select top 1 c.照片地址 from DTable_Photo c where c.照片地址 is not null and c.类别=a.id  and c.公开=1 order by c.本类首页显示 desc,c.id desc) as 封面照片,a.id,a.本类说明 from DTable_Photo_Kind a where a.所有人 ='"+ SqlText(DTABLE_UID) +"' and a.公开=1 order by a.id desc";


				
			this.DTable1.Show_Enable=false;

			// The @@fieldvalueN@@ numbers match zero-based columns of List_SQL: 1 is 照片类别, 2 is
			// 照片数, 3 is 封面照片, 4 is the second a.id and 5 is 本类说明.
			this.DTable1.List_Templ_Tr1="<tr><td width=\"149\" height=\"141\" align=\"center\" valign=\"top\" background=\"images/bg001.jpg\"><table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\"> <tr> <td align=\"center\">&nbsp;</td> </tr> <tr> <td align=\"center\"><a href=\"ImgList.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID)  +"&PID=@@fieldvalue4@@&PName=@@fieldvalue1@@\" title=\"@@fieldvalue5@@\">@@fieldvalue3@@</a></td> </tr> <tr> <td align=\"center\"><a href=\"ImgList.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&PID=@@fieldvalue4@@&PName=@@fieldvalue1@@\" title=\"@@fieldvalue5@@\">[@@fieldvalue1@@]</a></td> </tr> <tr> <td align=\"center\">共@@fieldvalue2@@张图片[<a href=\"add.aspx?addnew=true&type=tp&user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&PName=@@fieldvalue1@@&furl=list.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"\">上传图片</a>]</td> </tr> </table> </td></tr>";
			this.DTable1.List_Templ_Tr2=this.DTable1.List_Templ_Tr1;
			this.DTable1.List_Templ_Col=3;
			this.DTable1.List_Sty_Table="table height=\"145\" border=\"0\" cellpadding=\"0\" cellspacing=\"19\"";
			this.DTable1.Page_Pos=1;
			this.DTable1.Page_Align="center";
			// Column 3, the cover file name, is given the owner's mini thumbnail folder as its
			// path, with width=100.
			this.DTable1.List_FieldFormat="3||urlimage|img_user/"+ Uri.EscapeDataString(DTABLE_UID)  +"/mini/|||width=100|";

			// The owner name comes from the query string and is placed inside a single-quoted
			// script literal, which is why it goes through ScriptText.
			this.Page.Response.Write("<script language=javascript>document.title='"+ ScriptText(DTABLE_UID) +"的相册';</script>");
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
