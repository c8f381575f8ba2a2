/*
 * Shows one album: the photos of one category for one user, with counts, the five most-clicked
 * photos and a paged, searchable list. Page_Load reads the owner, album id and name from the query
 * string and the viewer from the session, then fills the header links and hidden fields. One
 * connection runs a statistics query and then a top-five query on the same command. The result of
 * the statistics query decides how much the viewer may see. The page then builds the list SQL and
 * template for DTable1, which renders the paged list.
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
	/// ImgList?用于显示指定用户指定照相分类下的所有照片。
	/// </summary>
	public class Imglist : System.Web.UI.Page
	{
	

		/// <summary>
		/// Page_Load fills these labels; L_addnew keeps its markup text, which Page_Load wraps in a
		/// link.
		/// </summary>
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.WebControls.Label L_top5;
		protected System.Web.UI.WebControls.Label L_zs;
		protected System.Web.UI.WebControls.Label L_gks;
		protected System.Web.UI.WebControls.Label L_today;
		protected System.Web.UI.WebControls.Label L_wgks;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label L_xc;
		protected System.Web.UI.WebControls.Label L_yhm;
		protected System.Web.UI.WebControls.Label L_addnew;
		protected System.Web.UI.WebControls.Label L_mg;
		protected System.Web.UI.WebControls.Label L_hideinput;
		protected System.Web.UI.WebControls.Label L_sm;
		protected System.Web.UI.WebControls.Label L_yxyh;
		protected dtable.dTable DTable1;


		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal, as the list queries
		/// below use it; for example a'b becomes a''b. Null gives an empty string.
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
			// 在此处放置用户代码以初始化页面
			this.DTable1.ConnStr=sharecode.ConnStr;
			this.DTable1.TableName="DTable_Photo_Kind";

			string strme="";
			string strWhere="";

			// user is the album owner from the query string, and the session value is the
			// signed-in viewer. An empty string stands for an absent value throughout.
			string DTABLE_UID=sharecode.GetQueryStringValue("user");
			string DTABLE_USER=sharecode.GetSessionValue(sharecode.strUserSName);
			string PID=sharecode.GetQueryStringValue("Pid");
			string PNAME=sharecode.GetQueryStringValue("PName");
			bool allperm=false;

			this.L_yhm.Text=DTABLE_USER;

			if (DTABLE_UID=="")
				sharecode.OutMsgBox("传入的参数错误",true);
			
			this.L_user.Text="<a href=list.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID)+">"+ this.Page.Server.HtmlEncode(DTABLE_UID) +"</a>";

			// PNAME is URL-decoded once more before HTML-encoding, so the link text shows the
			// plain album name.
			this.L_xc.Text="<a href=\"Imglist.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&Pid=" + this.Page.Server.UrlEncode(PID) + "&PName=" + this.Page.Server.UrlEncode(PNAME) + "\">"+ this.Page.Server.HtmlEncode(this.Page.Server.UrlDecode(PNAME)) +"</a>";

			// The absolute URL of this page goes into a cookie that expires in 20 minutes.
			this.Page.Response.Cookies[sharecode.strFromUrlSName].Value=this.Page.Request.Url.AbsoluteUri.ToString();
			this.Page.Response.Cookies[sharecode.strFromUrlSName].Expires=System.DateTime.Now.AddMinutes(20);
			
			// Carries user, pid and pname as hidden inputs so they are submitted with the page's
			// form.
			this.L_hideinput.Text="<input type=\"hidden\" name=\"user\" value=\""+ this.Page.Server.HtmlEncode(DTABLE_UID) +"\">"+
								  "<input type=\"hidden\" name=\"pid\" value=\""+ this.Page.Server.HtmlEncode(PID) +"\">"+
								  "<input type=\"hidden\" name=\"pname\" value=\""+ this.Page.Server.HtmlEncode(PNAME) +"\">";
			this.L_addnew.Text="<a href=add.aspx?addnew=true&type=tp&user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&lb=" + this.Page.Server.UrlEncode(PID) + "&PID=" + this.Page.Server.UrlEncode(PID) + "&PName=" + this.Page.Server.UrlEncode(PNAME) + ">"+ this.L_addnew.Text +"</a>";

			//统计开始
			strme=System.DateTime.Now.ToString("yyyy-MM-dd");

			SqlConnection conn=new SqlConnection(sharecode.ConnStr);
			// Returns one row: total photos, public photos, and photos published today between
			// 0:00:00 and 23:59:59, plus the category's description and its list of allowed users.
			// If Pid matches no category there is no row.
			SqlCommand cmd=new SqlCommand("select top 1 "+
				"(select count(*) from DTable_Photo b where 类别=@pid) as 照片总数,"+
				"(select count(*) from DTable_Photo b where 类别=@pid and 公开=1) as 公开数,"+
				"(select count(*) from DTable_Photo b where 类别=@pid and 发布时间 between '"+ strme +" 0:00:00' and '"+ strme +" 23:59:59') as 今日上传数,"+
				"a.本类说明,a.允许用户 "+
				"from DTable_Photo_kind a where a.id=@pid",conn);
			// This @pid parameter stays on cmd and is reused by the top-five query below.
			cmd.Parameters.AddWithValue("@pid",PID);

			conn.Open();
			SqlDataReader dr=cmd.ExecuteReader();

			string USERS="";

			if (dr.Read() ==true)
			{
				this.L_zs.Text=dr.GetValue(0).ToString();
				this.L_gks.Text=dr.GetValue(1).ToString();
				this.L_today.Text=dr.GetValue(2).ToString();
				// Not-public count is total minus public; for example, 12 photos with 9 public
				// gives 3.
				this.L_wgks.Text=Convert.ToString(dr.GetInt32(0) - dr.GetInt32(1));
				this.L_sm.Text=this.Page.Server.HtmlEncode(dr.GetValue(3).ToString());
				if (dr.IsDBNull(4)==false)
				{
					USERS=dr.GetValue(4).ToString();
					//允许查看的用户列表。
				}
			}
			dr.Close();
			L_yxyh.Text=USERS;

			// Anonymous viewers get only public photos. A viewer named in the category's list sees
			// everything, and other viewers see public photos, their own photos, and photos whose
			// own allowed-user list names them.
			if (DTABLE_USER !="")
			{
				// Both sides are wrapped in commas so only whole names match: for "tom,amy",
				// viewer amy matches via ",amy," while "am" does not. Inner spaces are not
				// trimmed, so "tom, amy" does not match amy.
				if (("," + USERS.Trim() + ",").IndexOf("," + DTABLE_USER.Trim() + ",") >-1)
				{
					allperm=true;
					cmd.CommandText="select top 5 id,照片主题,说明,照片地址,点击率,发布时间 from DTable_Photo where 类别=@pid order by 点击率 desc";
				}
				else
				{
					cmd.CommandText="select top 5 id,照片主题,说明,照片地址,点击率,发布时间 from DTable_Photo where 类别=@pid and (公开=1 or 发布人=@user or ',' + 允许用户 + ',' like '%,' + @user + ',%') order by 点击率 desc";
					cmd.Parameters.AddWithValue("@user",DTABLE_USER);
				}
			}
			else
			{
				cmd.CommandText="select top 5 id,照片主题,说明,照片地址,点击率,发布时间 from DTable_Photo where 类别=@pid and 公开=1 order by 点击率 desc";
			}

			// Runs the chosen top-five text on the same command, so the parameters added above
			// still apply.
			dr=cmd.ExecuteReader();
			StringBuilder sbhtml=new StringBuilder();

			while (dr.Read() ==true)
			{
				// The tooltip is the description with <br> and apostrophes removed, followed by
				// publish time and clicks on separate lines.
				strme=dr.GetValue(2).ToString().Replace("<br>","").Replace("'","")+"\n发布："+ dr.GetValue(5).ToString() +"\n点击："+ dr.GetValue(4).ToString();

				sbhtml.Append("<td align=center><a href=\"show.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&pid="+ dr.GetValue(0).ToString() +"\" target=\"showimg\" title=\""+ this.Page.Server.HtmlEncode(strme) +"\"><img src=\"img_user/"+ Uri.EscapeDataString(DTABLE_UID) +"/mini/"+ dr.GetValue(3).ToString() +"\" border=\"0\"><br>"+ this.Page.Server.HtmlEncode(dr.GetValue(1).ToString()) +"</a></td>");
			}
			dr.Close();

			// The command and connection are closed here; DTable1 uses its own ConnStr for the
			// list.
			cmd.Dispose();
			conn.Close();
			conn.Dispose();

			// With no rows, L_top5 keeps its existing text.
			if (sbhtml.Length>0)
				this.L_top5.Text="<table border=0><tr>" + sbhtml.ToString() +"</tr></table>";

			//开始显示相册
			strWhere="";
			
			string TXT=sharecode.GetQueryStringValue("DTable_BBS_kw");
			// The search field must be 主题 (title), 说明 (description) or 模糊 (either). Any other
			// value leaves the keyword unused.
			string NEIGE=sharecode.GetQueryStringValue("DTable_BBS_Se");
		                                       
			if (TXT!="")
			{
				if (NEIGE=="主题")
					strWhere=" and 照片主题 like '%"+ SqlText(TXT) +"%' ";
				else if (NEIGE=="说明")
					strWhere=" and 说明 like '%"+ SqlText(TXT) +"%' ";
				else if (NEIGE =="模糊")
					strWhere=" and (照片主题 like '%"+ SqlText(TXT) +"%' or 说明 like '%"+ SqlText(TXT) +"%') ";
			}

			// The three list queries use the same viewer rules as the top-five query. They return
			// id, title, description, file and id again. The template's @@fieldvalue1..4@@ markers
			// and the leading 3 in List_FieldFormat refer to these columns by position.
			if (DTABLE_USER !="" && allperm !=false)
				this.DTable1.List_SQL="select id,照片主题,'说明:' + 说明 + '\\n发布时间:' + convert(nvarchar(30),发布时间,120) + '\\n点击:' + convert(nvarchar(10),点击率) as 说明,照片地址,id from DTable_Photo where 类别='" + SqlText(PID) + "' "+strWhere + " order by id desc";
			else if (DTABLE_USER !="" && allperm ==false)
			{
				this.DTable1.List_SQL="select id,照片主题,'说明:' + 说明 + '\\n发布时间:' + convert(nvarchar(30),发布时间,120) + '\\n点击:' + convert(nvarchar(10),点击率) as 说明,照片地址,id from DTable_Photo where 类别='" + SqlText(PID) + "' and (发布人 ='"+ SqlText(DTABLE_USER) +"' or 公开=1 or (',' + 允许用户 + ',') like '%,"+ SqlText(DTABLE_USER) +",%') "+strWhere + " order by id desc";

				// The management links appear only when the viewer is the owner, and this branch
				// is reached only for viewers not in the allowed list.
				if (DTABLE_UID==DTABLE_USER)
				{
					this.L_mg.Text="<a href=\"add.aspx?meditid="+ this.Page.Server.UrlEncode(PID) +"&user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&type=upxc&lb="+ this.Page.Server.UrlEncode(PID) +"&pname="+ this.Page.Server.UrlEncode(PNAME) +"\">更新相册</a> | <a href=\"add.aspx?delxc="+ this.Page.Server.UrlEncode(PID) +"&user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&type=delete&lb="+ this.Page.Server.UrlEncode(PID) +"&pname="+ this.Page.Server.UrlEncode(PNAME) +"\" onclick=\"{if(confirm('即将删除本相册，并且所有图片都将无法恢复,是否继续(按取消放弃删除)?')){return true;}return false;}\">删除相册</a> | <a href=\"add.aspx?addnew=true&type=xc&user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"\">添加相册</a>";
				}
			}
			else
				this.DTable1.List_SQL="select id,照片主题,'说明:' + 说明 + '\n发布时间:' + convert(nvarchar(30),发布时间,120) + '\n点击:' + convert(nvarchar(10),点击率) as 说明,照片地址,id from DTable_Photo where 公开=1 and 类别='" + SqlText(PID) + "' "+strWhere + "  order by id desc";

			this.DTable1.Show_Enable=false;

			// Tr2 repeats Tr1, so every row of the single-column, five-per-page list has the same
			// layout.
			this.DTable1.List_Templ_Tr1="<tr><td width=\"149\" height=\"141\" align=\"center\" valign=\"top\" background=\"images/bg002.gif\"><table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\"> <tr> <td align=\"center\">&nbsp;</td> </tr> <tr> <td align=\"center\"><a href=\"show.aspx?user="+ this.Page.Server.UrlEncode(DTABLE_UID) +"&PID=@@fieldvalue4@@\" title=\"@@fieldvalue2@@\" target=\"showimg\">@@fieldvalue3@@</a></td> </tr> <tr> <td align=\"center\">[@@fieldvalue1@@]</td></tr></table></td></tr>";
			this.DTable1.List_Templ_Tr2=this.DTable1.List_Templ_Tr1;
			this.DTable1.List_Templ_Col=1;
			this.DTable1.List_Sty_Table="height=\"145\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\"";
			this.DTable1.Page_Pos=1;
			this.DTable1.List_ShowTableTitle=false;
			this.DTable1.List_NumCol="none|||||||";
			this.DTable1.Page_Size=5;
			this.DTable1.List_Sty_Mouse="#FFFFFF|#FFFFFF||";
			this.DTable1.Page_ViewMode=2;
			
			this.DTable1.Page_Html_F="[首页]";
			this.DTable1.Page_Html_E="[末页]";
			this.DTable1.Page_Html_P="[前页]";
			this.DTable1.Page_Html_N="[后页]";
			this.DTable1.Page_Align="center";
			// Column 3 is shown as an image under img_user/<owner>/mini/ with width 100.
			this.DTable1.List_FieldFormat="3||urlimage|img_user/"+ Uri.EscapeDataString(DTABLE_UID)  +"/mini/|||width=100|";

			this.Page.Response.Write("<script language=javascript>document.title='"+ ScriptText(DTABLE_UID) +"的相册："+ ScriptText(PNAME) +"';</script>");
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load before base.OnInit runs.
		/// </summary>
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
