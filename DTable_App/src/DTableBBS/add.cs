/*
 * Serves the board's new-post page. It sets the dTable control to add rows to DTable_BBS and
 * supplies the system fields itself: poster, IP, parent, board and sort order. On a fresh "add
 * new" request it first reads the board name, the parent board name and the largest sort value
 * from the database. It then builds the breadcrumb and shows either the signed-in user or a small
 * login form with the submit button disabled. Those reads must happen before Edit_FieldFormat is
 * built at the end of Page_Load, because that string embeds their results.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace DTable_App.DTableBBS
{
	/// <summary>
	/// add 的摘要说明。
	/// </summary>
	public class add : System.Web.UI.Page
	{
		/// <summary>
		/// Receives a client script block that disables the submit button when no user is signed
		/// in.
		/// </summary>
		protected System.Web.UI.WebControls.Label L_script;
		protected dtable.dTable DTable1;


		/// <summary>
		/// Breadcrumb made of the parent board name, an arrow, and a link back to the board's list.
		/// </summary>
		protected System.Web.UI.WebControls.Label L_list;
		protected System.Web.UI.WebControls.Image Img_addnew;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label L_bbsname;
		/// <summary>
		/// Holds the inline login form HTML, or an empty string once a user is signed in.
		/// </summary>
		protected System.Web.UI.WebControls.Label L_login;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Raw board id from the query string. Links get it URL-encoded, and SQL gets it only
			// after the integer check below.
			string BBS_b=sharecode.GetQueryStringValue("DTable_b");
			L_bbsname.Text=sharecode.strBBSName;
			//没有登录不能发帖
			if(sharecode.GetFormValue("submitaddnew")!=""&&sharecode.GetSessionValue(sharecode.strUserSName)=="")
				sharecode.OutMsgBox("请登录后再发帖",true);

			//是dTable控件属性的设置
			DTable1.ConnStr=sharecode.ConnStr;//设置连接数据库的连接串
			DTable1.List_Enable=false;//在列表页显示空列表，这样当dtable不能连接时速度快
			DTable1.Edit_EnableEdt=false;
			DTable1.Edit_EnableAdd=true;//启动添加功能
			DTable1.Edit_EnableDel=false;//不启动删除功能
			DTable1.Edit_EnablePostAndAddNewButton=false; //是否有“提交并添加下一条”的button
			DTable1.TableName="DTable_BBS";
			DTable1.List_SQL="select count(*) from DTable_BBS";
			DTable1.List_Enable=false;//不显示列表
        
			// After a successful add the control returns to the same board's list, so the board id
			// travels URL-encoded.
			DTable1.Edit_URL_AddEnd="list.aspx?DTable_b="+EncodeUrlValue(BBS_b);//指定如果添加成功后，跳转到的页面
			// The order of this list fixes the positions that Edit_FieldFormat refers to by
			// number, counting from 0.
			DTable1.Edit_FieldList="id,主题,内容,相关图片,相关文件,发布人,IP地址,父ID,栏目,排序";
			//如果登录，姓名和发布人自动读取列表
			
			string formusername="";
			// These defaults are used whenever the fresh-post branch does not run: sort order "0",
			// board "0" and an empty poster name.
			string ordernum="0";
			string board_id="0";
			//判断用户是不是从此页的“回复”过来的
			if(sharecode.GetQueryStringValue("addnew")=="true"&&sharecode.GetQueryStringValue("submitaddnew")=="")
			{
				//下面代码是Image方式的按钮，不用可以去掉，如果用可在页面加<asp:image id="Img_addnew" runat="server" ImageUrl="../DTableBBS/images/addnew.gif"></asp:image>
				Img_addnew.Attributes.Add("onclick","window.open('add.aspx?addnew=true&DTable_b="+EncodeUrlValue(BBS_b)+"','_self','')");

				//栏目编号只允许为整数
				double board_num;
				// NumberStyles.Integer allows surrounding spaces and a sign but no decimal point,
				// so " 12 " becomes "12" and "1.5" leaves board_id at "0".
				if(BBS_b!=null&&Double.TryParse(BBS_b,System.Globalization.NumberStyles.Integer,System.Globalization.CultureInfo.InvariantCulture,out board_num))
					board_id=BBS_b.Trim();

				//连接数据库，读取栏目名称等消息
				SqlConnection myConn=new SqlConnection(sharecode.ConnStr);
				myConn.Open();
				// board_id is "0" or a trimmed integer, so it is appended as a bare number. The
				// subquery looks up the parent board's name through 父栏目.
				SqlCommand myCmd=new SqlCommand("select 栏目名称,栏目介绍,栏目图标,版主,(select top 1 b.栏目名称 from DTable_BBS_Board b where b.id=a.父栏目) as 父栏目名称 from DTable_BBS_Board a where id="+board_id,myConn);
				SqlDataReader myReader=myCmd.ExecuteReader(); 

				string board_Name="";
				string board_Info="";
				string board_Img="";
				string board_Master="";
				string parent_Name="";

				// Only the first row is used. If no board matches, all five values stay empty and
				// the breadcrumb stays blank.
				if(myReader.Read())
				{
					// Ordinals follow the select list: 0 is the name, 1 the description, 2 the
					// icon, 3 the moderator, 4 the parent name. A NULL column keeps its empty
					// default.
					if(myReader.IsDBNull(4)!=true)parent_Name=(myReader.GetValue(4)).ToString();
					if(myReader.IsDBNull(3)!=true)board_Master=myReader.GetValue(3).ToString();
					if(myReader.IsDBNull(2)!=true)board_Img=myReader.GetValue(2).ToString();
					if(myReader.IsDBNull(1)!=true)board_Info=myReader.GetValue(1).ToString();
					if(myReader.IsDBNull(0)!=true)board_Name=myReader.GetValue(0).ToString();
				}
				// This reader must be closed before myCmd runs again, because a SqlConnection
				// without MARS allows only one open reader.
				myReader.Close();
				//排序，从数据库读最大排序，加1，插入
				myCmd.CommandText="select top 1 排序 from DTable_BBS order by 排序 desc";
				myReader=myCmd.ExecuteReader();
				// GetInt64 expects 排序 to come back as bigint. For example, a current maximum of 41
				// gives "42". On an empty table no row is read, so ordernum stays "0".
				if(myReader.Read()) ordernum=Convert.ToString(myReader.GetInt64(0)+1); //读取最大值并加1
				myReader.Close();
				//关闭数据库
				myCmd.Dispose();
				myConn.Close();
				myConn.Dispose();


				//显示列表
				if(parent_Name!="") L_list.Text=parent_Name+" → ";
				// The board id is URL-encoded for the query and then attribute-encoded so it fits
				// inside the quoted href.
				if(board_Name!="")
					L_list.Text+="<a href=\"list.aspx?DTable_b="+HttpUtility.HtmlAttributeEncode(EncodeUrlValue(BBS_b))+"\">"+board_Name+"</a>";
				//检查是否有用户登录
				formusername=sharecode.GetSessionValue(sharecode.strUserSName);
				// With no session user, the page falls back to the user name remembered in a
				// cookie and shows the login form.
				if(formusername=="")
				{
					formusername=sharecode.GetCookieValue(sharecode.strUserNameCookieName);
					//简单登录框
					string strCookieusername=formusername;
					string strCookiepassword=sharecode.GetCookieValue(sharecode.strPassWordCookieName);
					// The same random six-character value goes into Session["login_yzm"] and into
					// the form's hidden yzm field, so the login request carries a value the
					// session also holds.
					string strrandom = sharecode.GetRndPassword(6);
					System.Web.HttpContext.Current.Session["login_yzm"]=strrandom;


					L_user.Text=HttpUtility.HtmlEncode(formusername);//显示用户名

					// The form posts to userlogin.aspx into the zero-size loginframe iframe, so
					// this page stays loaded. The name and password are prefilled from cookies and
					// HTML-encoded. The ls select gives the remember period in days (0, 7, 30 or
					// 365), with 365 preselected.
					L_login.Text="<TABLE id=\"logintable\" border=1 width='100%' cellspacing='5' style='border-collapse: collapse' bordercolor='#111111' bordercolorlight='#cccccc' bordercolordark='#cccccc' bgcolor=#EEEEEE><form name='formlogin' target=\"loginframe\" method=\"post\" action=\"../register/userlogin.aspx\"><tr><td> 用户名: <input type=\"text\" size=\"10\" name=\"yhm\" value=\""+HttpUtility.HtmlEncode(strCookieusername)+"\">&nbsp;&nbsp;密码: <input type=\"password\" name=\"mm\" value=\""+HttpUtility.HtmlEncode(strCookiepassword)+"\" size=\"10\">&nbsp;记住密码: <select id=\"ls\" name=\"ls\"><option value=\"0\">每次登录</option><option value=\"7\">1周</option><option value=\"30\">1月</option><option value=\"365\" selected>1年</option></select>&nbsp;<input type=\"hidden\" name=\"yzm\" value=\""+strrandom+"\"><input type=\"submit\" name=\"userlogin\" value=\"登录\"></td></tr></form></table><IFRAME name=\"loginframe\" src=\"about:blank\" width=\"0\" height=\"0\"></IFRAME>";
					// Disables the submitaddnew button in the browser until the user signs in.
					L_script.Text="<script language=javascript>document.all.submitaddnew.disabled=true;</script>";
				}
				else
				{
					// A signed-in user needs no login form; only the name is shown.
					L_login.Text="";
					L_user.Text=formusername;//显示用户名
				}
			}


			
			//指定发布人、父ID、栏目、排序、等系统字段
			DTable1.Edit_FieldFormat="2||htmledit|./img_bbs/||||^3||urlfile|./img_up||./file_up/mini/|||^4||urlfile|./file_up/|||||^5||autovalue|"+formusername+"||||^7||autovalue|0||||^6||autovalue|"+Request.UserHostAddress.ToString()+"||||^8||autovalue|"+board_id+"||||^9||autovalue|"+ordernum+"||||";
			// The update runs after a successful add and uses the posted field5 value as the user
			// name. Quotes are doubled so the name stays inside the SQL literal, for example a'b
			// becomes a''b.
			if(sharecode.GetFormValue("field5")!="")
				DTable1.Edit_SQL_AddEnd="update DTable_User set 积分=积分+7 where 用户名='"+sharecode.GetFormValue("field5").Replace("'","''")+"'";

		}

		/// <summary>
		/// Appending "" turns null into an empty string. UrlEncode leaves apostrophes alone, so
		/// they become %27, which keeps the value usable inside the single-quoted window.open
		/// argument. For example, a'b becomes a%27b.
		/// </summary>
		private static string EncodeUrlValue(string value)
		{
			return HttpUtility.UrlEncode(value+"").Replace("'","%27");
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load to Load before base.OnInit runs, so the handler
		/// is in place when the page's Load event fires.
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
