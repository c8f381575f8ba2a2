/*
 * Shows one photo with its comments. After checking the Pid and user query values, it selects the
 * photo row the session user may see and fills the labels with HTML-encoded fields. It then stores
 * a posted comment, lists the photo's comments and adds one to the click count. For a publisher
 * viewing their own space it also writes update, delete and upload links to add.aspx. Every step
 * uses one connection and one SqlCommand whose CommandText is replaced while its parameters
 * accumulate, so @Pid stays bound for the later statements.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Text;

namespace DTable_App.DTablePhoto
{
	/// <summary>
	/// show 的摘要说明。
	/// </summary>
	public class show : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Label L_fbr;
		protected System.Web.UI.WebControls.Label L_fbsj;
		protected System.Web.UI.WebControls.Label L_xc;
		protected System.Web.UI.WebControls.Label L_sm;
		protected System.Web.UI.WebControls.Label L_dj;
		protected System.Web.UI.WebControls.Label L_img;
		protected System.Web.UI.WebControls.Label L_mg;
		protected System.Web.UI.WebControls.Label L_pl;
		protected System.Web.UI.WebControls.Label L_hideinput;
		protected System.Web.UI.WebControls.Label L_zt;
	
		
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			string User=sharecode.GetQueryStringValue("user");
			string ThisUser=sharecode.GetSessionValue(sharecode.strUserSName);
			string Pid=sharecode.GetQueryStringValue("Pid");
			string strSql="";			
			string ImgKind="";
			string PName="";
			string Publisher="";

			
			// OutMsgBox ends the response, so a non-digit Pid or a missing user stops the page
			// here.
			if ((sharecode.IsNumeric(Pid)==false)||(User==""))  sharecode.OutMsgBox("传入的参数有误",true);
			
			// Posts the photo id back with the comment form; the comment insert below takes its
			// photo id from this field.
			L_hideinput.Text="<input type=\"hidden\" name=\"thisimgid\" value=\""+HttpUtility.HtmlEncode(Pid)+"\">";
			
			if (ThisUser!="") //如果用户已登录
			{
				// Logged-in users see the photo if it is public, if they published it, or if their
				// name is an item of the photo's or the kind's comma-separated allowed list;
				// wrapping both sides in commas makes ",u1,u2," match '%,u2,%' but not '%,u,%'.
				strSql="select top 1 a.id,a.照片主题,a.说明,a.照片地址,a.点击率,a.发布人,a.发布时间,b.照片类别,a.本类首页显示,a.公开,a.允许用户,b.id from DTable_Photo a inner join DTable_Photo_Kind b on a.类别=b.id where a.id=@Pid and ( ',' + a.允许用户 + ',' like '%,' + @ThisUser + ',%' or a.公开=1 or 发布人=@ThisUser or ',' + b.允许用户 + ',' like '%,' + @ThisUser + ',%')";
			}
			else
			{
				// Anonymous visitors see public photos only; @ThisUser is still bound below but
				// this text does not use it.
				strSql="select top 1 a.id,a.照片主题,a.说明,a.照片地址,a.点击率,a.发布人,a.发布时间,b.照片类别,a.本类首页显示,a.公开,a.允许用户,b.id from DTable_Photo a inner join DTable_Photo_Kind b on a.类别=b.id where a.id=@Pid and a.公开=1";
			}
			SqlConnection myConn =new SqlConnection(sharecode.ConnStr);
			myConn.Open();
			SqlCommand myComScript =new SqlCommand(strSql,myConn);
			myComScript.Parameters.AddWithValue("@Pid",Pid);
			myComScript.Parameters.AddWithValue("@ThisUser",ThisUser);
			SqlDataReader myReader = myComScript.ExecuteReader();
			// With no visible row the labels stay empty and Publisher stays "", so the management
			// links below cannot appear.
			if (myReader.Read())
			{
				// Ordinals follow the select list: 7 is b.照片类别, 11 is b.id and 5 is a.发布人.
				PName=myReader.GetValue(7).ToString();
				ImgKind=myReader.GetValue(11).ToString();
				Publisher=myReader.GetValue(5).ToString();
				L_fbr.Text=HttpUtility.HtmlEncode(Publisher);
				L_dj.Text=myReader.GetValue(4).ToString()+"次";
				L_fbsj.Text=myReader.GetDateTime(6).ToString("yyyy年MM月dd日 HH时mm分");
				L_xc.Text=HttpUtility.HtmlEncode(PName);
				L_sm.Text=HttpUtility.HtmlEncode(myReader.GetValue(2).ToString());
				L_zt.Text=HttpUtility.HtmlEncode(myReader.GetValue(1).ToString());
				string strFilePath=myReader.GetValue(3).ToString();
				// The path uses the user from the query string, not the publisher column, and is
				// HTML-encoded once for both attributes.
				string strImgUrl=HttpUtility.HtmlEncode("img_user/"+User+"/"+strFilePath);
				// The inline script sets the parent's showimg element height to the image height
				// plus 400.
				L_img.Text="<a href=\""+strImgUrl+"\" target=_blank><img src=\""+strImgUrl+"\" border=0 width=100% id=\"thisimg\"></a><script language=javascript>parent.document.all.showimg.height=document.all.thisimg.height+400;</script>";
			}
			// The reader must be closed before the same connection runs the next command.
			myReader.Close();		
			
			//加入留言
			if (sharecode.GetFormValue("Submitpl")!="")
			{
				
				string strpl=sharecode.GetFormValue("pl");			
				string strplrz=ThisUser;
				string strplpid=sharecode.GetFormValue("thisimgid");
				// Comments from visitors who are not logged in are stored under the name 过客.
				if (ThisUser=="") strplrz="过客";
				//插入数据
				myComScript.CommandText="insert into DTable_Photo_info(评论,评论人,IP地址,照片ID) values(@pl,@plrz,@ip,@plpid)";
				// These parameters join those of the photo query, so @Pid and @ThisUser stay bound
				// alongside them.
				myComScript.Parameters.AddWithValue("@pl",strpl);
				myComScript.Parameters.AddWithValue("@plrz",strplrz);
				myComScript.Parameters.AddWithValue("@ip",this.Page.Request.UserHostAddress.ToString());
				myComScript.Parameters.AddWithValue("@plpid",strplpid);
				try
				{
					// A failed insert is swallowed and the page goes on to list comments.
					myComScript.ExecuteNonQuery();
				}
				catch{}
				
		
			}
			

			//加载留言
			StringBuilder strpllist = new StringBuilder();
			// Runs after the insert, so a comment posted in this request is already listed; there
			// is no ORDER BY, so rows come in whatever order the server returns.
			myComScript.CommandText="select id,评论,评论人,发布时间,IP地址 from DTable_Photo_info where 照片ID=@Pid";
			myReader = myComScript.ExecuteReader();
			while (myReader.Read())
			{
				strpllist.Append ("<img src=img_photo/Forum_nav.gif> 来自<strong>"+HttpUtility.HtmlEncode(myReader.GetValue(4).ToString())+"</strong>的[<strong>"+HttpUtility.HtmlEncode(myReader.GetValue(2).ToString())+"</strong>]于"+myReader.GetDateTime(3).ToString("yyyy年MM月dd日 HH时mm分")+"说：<br><br>"+HttpUtility.HtmlEncode(myReader.GetValue(1).ToString())+"<br><br>");
				
			}
			myReader.Close();
			L_pl.Text=strpllist.ToString();
			if (L_pl.Text=="") L_pl.Text="暂无评论";
			
			//加入点击率
            myComScript.CommandText="update DTable_Photo set 点击率=点击率+1 where id=@Pid";
			// Counts every request that reaches this point, comment posts included; a failed
			// update is ignored.
			try
			{
				myComScript.ExecuteNonQuery();
			}
			catch{}
			myComScript.Dispose();
			myConn.Close();
			myConn.Dispose();
			//管理按钮

			if (ThisUser==User && ThisUser==Publisher)  //该用户为本人并且是图片的发布人
			{
				// Each value is URL-encoded separately before going into the add.aspx query
				// strings.
				string strPid=this.Page.Server.UrlEncode(Pid);
				string strPName=this.Page.Server.UrlEncode(PName);
				string strUser=this.Page.Server.UrlEncode(User);
				string strKind=this.Page.Server.UrlEncode(ImgKind);
				// The delete link navigates only if confirm returns true; all three links open in
				// the parent frame.
				L_mg.Text="<a href=\"add.aspx?type=update&meditid="+strPid+"&PName="+strPName+"&user="+strUser+"&lb="+strKind+"\" target=\"_parent\">更新</a> | <a href=\"add.aspx?type=del&delid="+strPid+"&PName="+strPName+"&user="+strUser+"&lb="+strKind+"\" onclick=\"{if(confirm('即将删除本图片并且不可恢复,是否继续(按取消放弃删除)?')){return true;}return false;}\" target=\"_parent\">删除</a> | <a href=\"add.aspx?addnew=true&type=tp&PName="+strPName+"&user="+strUser+"&lb="+strKind+"\" target=\"_parent\">上传</a>";
			}
	
			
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
