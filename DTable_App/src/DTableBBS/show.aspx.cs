/*
 * Holds four board pages. show renders one thread as HTML tables, root post first and replies
 * after, each with the author's profile. It highlights an optional keyword, offers moderator links
 * to update.aspx, raises the thread's 点击率, and sets DTable1 up as the reply form with author,
 * client IP, parent id and board filled in; a posted reply instead raises the thread's 排序.
 * showinfo shows one broadcast notice while it is inside its time window, showuser lists members
 * through DTable1 with search and sorting, and showUserRcd lists one member's posts inside the
 * iframe that showuser adds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
namespace DTable_App.DTableBBS
{
	/// <summary>
	/// show 的摘要说明。
	/// </summary>
	public class show : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
		protected System.Web.UI.WebControls.Label L_login;
		protected System.Web.UI.WebControls.Label L_script;
		protected System.Web.UI.WebControls.Label L_list;
		protected System.Web.UI.WebControls.Image Img_addnew;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label L_title;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label L_read;
		protected System.Web.UI.WebControls.Label L_hideinput;
		protected System.Web.UI.WebControls.Label L_bz;
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.HtmlControls.HtmlGenericControl thistitle;
		protected System.Web.UI.WebControls.Label L_thistitle;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            this.L_bbsname.Text = sharecode.strBBSName;
            //接收传入属性
            string m_viewid = sharecode.GetQueryStringValue("rMviewid");
            // Full-width semicolons and angle brackets are removed because the keyword is later
            // inserted as-is into the highlight markup.
            string keyword= sharecode.GetQueryStringValue("keyword").Replace("；", "");
            keyword=keyword.Replace("<","").Replace(">","");
            //DTable基本设置
            DTable1.ConnStr = sharecode.ConnStr;
            DTable1.List_Enable = false;
            DTable1.Edit_EnableEdt = false;
            DTable1.Edit_EnableAdd = true;
            DTable1.Edit_EnableDel = false;
            DTable1.Edit_EnablePostAndAddNewButton = false;
            DTable1.TableName = "DTable_BBS";
            DTable1.List_SQL = "select top 1 * from DTableBBS";
            DTable1.List_Enable = false;			//是否显示列表
            // Edit_URL_AddEnd gets this request's raw URL, query string included.
            DTable1.Edit_URL_AddEnd = this.Page.Request.RawUrl.ToString();	//增加
            DTable1.Edit_FieldList = "id,主题 as 回复主题,内容 as 回复内容,相关图片,相关文件,发布人,IP地址,父ID,栏目";
            DTable1.List_Sty_Table = "width=\"100%\" height=\"28\" border=\"1\" align=\"center\" cellPadding=\"3\" cellSpacing=\"0\" borderColor=\"#111111\" borderColorLight=\"#666688\" borderColorDark=\"#666688\" style=\"BORDER-COLLAPSE: collapse\"";
            DTable1.List_Sty_Row2 = "bgcolor=\"#eef3f9\"";//设置2种类型行颜色
            DTable1.List_Sty_Row1 = "";
            //判断是否登录,没有登录不能回复
            if (sharecode.GetFormValue("submitaddnew") != "" && sharecode.GetSessionValue(sharecode.strUserSName) == "")
                sharecode.OutMsgBox("请登录后再发帖", true);
            string tLoginU = "";
            // When the reply form is requested without a session user, an inline login form is
            // rendered, prefilled from the name and password cookies, and a script disables the
            // submitaddnew button. When there is a session user, the name is taken from the
            // session and no login form is shown.
            if (sharecode.GetQueryStringValue("addnew") == "true" && sharecode.GetQueryStringValue("submitaddnew") == "")
            {
                if (sharecode.GetSessionValue(sharecode.strUserSName) == "")
                {
                    tLoginU = sharecode.GetCookieValue(sharecode.strUserNameCookieName);
                    L_user.Text = HttpUtility.HtmlEncode(tLoginU);
                    string tPassWord = sharecode.GetCookieValue(sharecode.strPassWordCookieName);
                    //写入验证码
                    string rvstr = sharecode.GetRndPassword(6);
                    System.Web.HttpContext.Current.Response.Cookies["login_yzm"].Value = rvstr;
                    System.Web.HttpContext.Current.Response.Cookies["login_yzm"].Expires = System.DateTime.Now.AddMinutes(20);
                    // The ls select offers 0, 7, 30 and 365, with 365 preselected; the form posts
                    // into the frame named loginframe.
                    this.L_login.Text = "<TABLE id=\"logintable\" width=\"100%\" height=\"28\"\tborder=\"1\" align=\"center\" cellPadding=\"3\" cellSpacing=\"0\" borderColor=\"#111111\" borderColorLight=\"#666688\" borderColorDark=\"#666688\" style=\"BORDER-COLLAPSE: collapse\"><form name='formlogin' target=\"loginframe\" method=\"post\" action=\"../register/userlogin.aspx\"><tr><td> 用户名: <input type=\"text\" size=\"10\" name=\"yhm\" value=\"" + HttpUtility.HtmlEncode(tLoginU) + "\">&nbsp;&nbsp;密码: <input type=\"password\" name=\"mm\" value=\"" + HttpUtility.HtmlEncode(tPassWord) + "\" size=\"10\">&nbsp;记住密码: <select id=\"ls\" name=\"ls\"><option value=\"0\">每次登录</option><option value=\"7\">1周</option><option value=\"30\">1月</option><option value=\"365\" selected>1年</option></select>&nbsp;<input type=\"hidden\" name=\"yzm\" value=\"" + rvstr + "\"><input type=\"submit\" name=\"userlogin\" value=\"登录\"></td></tr></form></table>";
                    L_script.Text = "<script language=javascript>document.all.submitaddnew.disabled=true;</script>";
                }
                else
                {
                    this.L_login.Text = "";
                    tLoginU = sharecode.GetSessionValue(sharecode.strUserSName);
                    this.L_user.Text = tLoginU;
                }
            }
            string strList_ID = "";
            //开始查询DTable数据
            if (m_viewid != "" && sharecode.GetFormValue("submitaddnew") == "")
            {
                this.Page.Response.Cookies[sharecode.strFromUrlSName].Value = this.Page.Request.Url.AbsoluteUri.ToString();
                this.Page.Response.Cookies[sharecode.strFromUrlSName].Expires = System.DateTime.Now.AddMinutes(20);
                //查询数据库
                StringBuilder tablestr = new StringBuilder();
                SqlConnection myConnection = new SqlConnection(sharecode.ConnStr);
                myConnection.Open();

                // Root and replies both match @viewid and come back ordered by id, and the loop
                // treats the first row as the root. The inner joins drop posts whose 发布人 has no
                // DTable_user row or whose 栏目 has no board row. 发贴数 counts every post by that
                // author, deleted or not.
                SqlCommand myCommand = new SqlCommand("select a.id,a.主题,a.内容,a.发布人,a.发布时间,a.相关文件,a.相关图片,a.父id,a.栏目,b.积分,(select count(*) from DTable_BBS c where c.发布人=a.发布人) as 发贴数,b.门派,b.注册时间,b.最后一次登录,b.性别,b.签名,b.头像,a.点击率,c.版主,a.置顶 from DTable_BBS a inner join DTable_user b on a.发布人=b.用户名 inner join DTable_BBS_Board c on a.栏目=c.id where a.删除=0 and (a.id=@viewid or a.父id=@viewid) order by a.id", myConnection);
                myCommand.Parameters.Add(new SqlParameter("@viewid", m_viewid));
                SqlDataReader myReader = myCommand.ExecuteReader();
                // i starts at -1 and is raised before use, so the first row is 0 (楼主) and later
                // rows become 第1楼, 第2楼 and so on.
                int i = -1;
                string fid = "";
                while (myReader.Read())
                {
                    i++;
                    string tView_ID = myReader.GetValue(0).ToString();
                    string title = "";
                    string strmain = "";
                    string issueman = "";
                    string issuetime = "";
                    string mfile_up = "";
                    string mimg_up = "";
                    string mtitleEnd = "";
                    string mclassID = "";
                    string muser_facej = "";
                    string muser_sex = "";
                    string muser_count = "";
                    string muser_reg = "";
                    string muser_last = "";
                    string muser_membeName = "";
                    string muser_score = "";
                    string mboard_master = "";
                    string mtop = "";
                    // NULL columns leave their strings empty; columns 1 to 4, 8 and 17 are read
                    // without a NULL check.
                    if (!myReader.IsDBNull(19)) mtop = myReader.GetValue(19).ToString();
                    if (!myReader.IsDBNull(18)) mboard_master = myReader.GetValue(18).ToString();
                    if (!myReader.IsDBNull(16)) muser_facej = myReader.GetValue(16).ToString();
                    if (!myReader.IsDBNull(15)) mtitleEnd = myReader.GetValue(15).ToString();
                    if (!myReader.IsDBNull(14)) muser_sex = myReader.GetValue(14).ToString();
                    if (!myReader.IsDBNull(13)) muser_last = myReader.GetValue(13).ToString();
                    if (!myReader.IsDBNull(12)) muser_reg = myReader.GetValue(12).ToString();
                    if (!myReader.IsDBNull(11)) muser_membeName = myReader.GetValue(11).ToString();
                    if (!myReader.IsDBNull(10)) muser_count = myReader.GetValue(10).ToString();
                    if (!myReader.IsDBNull(9)) muser_score = myReader.GetValue(9).ToString();
                    if (!myReader.IsDBNull(5)) mfile_up = myReader.GetValue(5).ToString();
                    if (!myReader.IsDBNull(6)) mimg_up = myReader.GetValue(6).ToString();
                    if (!myReader.IsDBNull(7)) mclassID = myReader.GetValue(7).ToString();
                    title = HttpUtility.HtmlEncode(myReader.GetValue(1).ToString());
                    strmain = myReader.GetValue(2).ToString();
                    issueman = HttpUtility.HtmlEncode(myReader.GetValue(3).ToString());
                    issuetime = myReader.GetValue(4).ToString();
                    // Attachment names of 5 characters or fewer are ignored; longer ones become a
                    // download link under file_up/ or an image under img_up/. A value of a.zip,
                    // exactly 5 characters, shows nothing.
                    if (mfile_up.Length > 5) mfile_up = "<strong>相关文件：</strong><a href=file_up/" + mfile_up + " target=_blank>下载</a>";
                    if (mimg_up.Length > 5) mimg_up = "<strong>相关图片：</strong><br><img src=img_up/" + mimg_up + ">";
                    string mTitleNum = "";
                    // Only the root row sets the titles, the read count, fid (from 栏目), strList_ID
                    // and the hidden DTable_b input. fid stays empty when no row was read, and the
                    // check after the loop relies on that.
                    if (i == 0) { mTitleNum = "楼主"; this.L_title.Text = title; this.L_thistitle.Text=title; this.L_read.Text = myReader.GetValue(17).ToString(); fid = myReader.GetValue(8).ToString(); strList_ID = tView_ID; thistitle.InnerHtml = title + ""; this.L_hideinput.Text = "<input type=\"hidden\" name=\"DTable_b\" value=\"" + fid + "\">"; }
                    else mTitleNum = "第" + i + "楼";
                    // Highlighting is a plain, case-sensitive Replace, run on the encoded title
                    // and on the stored content: with keyword BBS, "BBS news" becomes <font
                    // color=#FF0000>BBS</font> news.
                    if (keyword != "")
                    {
                        title = title.Replace(keyword, "<font color=#FF0000>" + keyword + "</font>");
                        strmain = strmain.Replace(keyword, "<font color=#FF0000>" + keyword + "</font>");
                    }
                    // The 签名 text is set off from the post by a dashed line only when it is not
                    // empty.
                    if (mtitleEnd.Length > 0) mtitleEnd = "-----------------------------------------------------------------------------------------------------------------<br>" + mtitleEnd;
                    string bbstool = "";
                    string tsess_us = sharecode.GetSessionValue(sharecode.strUserSName);
                    string tsess_sa = sharecode.GetSessionValue(sharecode.strSuperAdminSName);
                    // This test only requires that the board has moderators and the viewer is
                    // logged in, or that a super-admin session exists; whether the viewer is one
                    // of those moderators is checked further down.
                    if ((mboard_master != "" && sharecode.GetSessionValue(sharecode.strUserSName) != "") || tsess_sa != "")
                    {
                        // The root uses op=delete and replies use op=del. Pin links always carry
                        // the root id strList_ID. Only the root row's 置顶 can switch the link to
                        // unzd, and the value is lowercased so that True also matches.
                        string tdelop = "del";
                        string td_top = "<a href=update.aspx?b=" + fid + "&id=" + strList_ID + "&op=zd title=把本主题置顶>置顶</a> | ";
                        if (i == 0)
                        {
                            tdelop = "delete";
                            if (mtop.ToLower() == "true")
                            {
                                td_top = "<a href=update.aspx?b=" + fid + "&id=" + strList_ID + "&op=unzd title=解除本主题置顶>解除置顶</a> | ";
                            }
                        }
                        // 版主 is a comma list, and wrapping both sides in commas matches whole
                        // names only: for "tom,ann", the user ann is found in ",tom,ann," but the
                        // user an is not. Edit and delete target this row's id; pin and announce
                        // target the root's id.
                        if (("," + mboard_master + ",").IndexOf("," + tsess_us + ",") > -1 || tsess_sa != "")
                            bbstool = "<strong>管理选项:</strong> " + td_top + " <a href=\"update.aspx?meditid=" + tView_ID + "&b=" + fid + "&id=" + strList_ID + "&op=edt&furl=" + HttpUtility.UrlEncode(this.Page.Request.Url.AbsoluteUri.ToString()) + "\" title=编辑本贴>编辑</a> | <a href=update.aspx?b=" + fid + "&id=" + tView_ID + "&op=" + tdelop + " onclick=\"{if(confirm('即将删除帖子,是否继续(按取消放弃删除)?')){return true;}return false;}\" title=删除本贴>删除</a> | <a href=\"update.aspx?b=" + fid + "&id=" + strList_ID + "&op=gg&addnew=true&furl=list.aspx?DTable_b=" + fid + "\" title=发布本栏目公告>发布公告</a>";
                    }
                    // Each post becomes its own table. The anchor named after the post id lets
                    // links jump straight to it, and ‘ in the content is shown as '.
                    tablestr.Append("<TABLE width='100%' border=\"1\" cellpadding=\"3\" cellspacing='0' bordercolor='#111111' bordercolorlight='#666688' bordercolordark='#666688' style='border-collapse: collapse'><TBODY><tr valign='top'><td rowspan=\"2\" align=\"center\" VALIGN=\"top\" width=150><table width=\"150\" border=\"0\" cellspacing=\"0\"> <tr> <td colspan=\"2\" align=\"left\" style=\"filter:glow(color=#9898BA,strength=2)\"><font color=#000066>" + issueman + "</font><a name=" + tView_ID + "></a></td> </tr> <tr> <td colspan=\"2\" align=\"left\"><img src=\"img_face/" + muser_facej + "\" width=\"70\"></td> </tr> <tr> <td align=\"right\">&nbsp;</td> <td>&nbsp;</td> </tr> <tr> <td align=\"right\" width=30>积分:</td> <td width=\"54\">" + muser_score + "</td> </tr> <tr> <td align=\"right\">文章:</td> <td>" + muser_count + "</td> </tr> <tr> <td align=\"right\">门派:</td> <td>" + muser_membeName + "</td> </tr> <tr> <td align=\"right\">注册:</td> <td>" + muser_reg + "</td> </tr> <tr> <td align=\"right\" valign=top>最后:</td> <td align=\"left\">" + muser_last + "</td> </tr> </table></td><td ><table width=\"100%\" border=\"0\"> <tr> <td width=\"18\">&nbsp;</td> <td width=\"58\"><a href=\"#re\"><img src=\"img_bbsSet/reply_a.gif\" width=\"45\" height=\"18\" border=\"0\"></a></td> <td width=\"59\"><a href=# onclick=\"window.location.reload();\"><img src=\"img_bbsSet/refresh.gif\" width=\"40\" height=\"12\" border=0></a></td> <td align=\"right\">" + issuetime + "&nbsp;&nbsp;&nbsp;" + mTitleNum + "</td> </tr> </table></td>\t </tr>\t\t <tr valign='top'>\t\t <td><strong>主题:" + title + "</strong><br><br>" + strmain.Replace("‘", "'") + "<br><br>" + mfile_up + "<br>" + mimg_up + "<br>" + mtitleEnd + "<br><br><div align=right>" + bbstool + "</div></td>\t </tr>\t\t</TBODY></TABLE>");
                }
                myReader.Close();
                // The update reuses the @viewid parameter, so the root's 点击率 rises by one per
                // view; any error is swallowed.
                myCommand.CommandText = "update DTable_BBS set 点击率=点击率+1 where id=@viewid";
                try
                {
                    myCommand.ExecuteNonQuery();
                }
                catch { }	//增加点击率
                myReader.Close();
                // No row read means the thread is missing, deleted, or dropped by the joins. The
                // connection is released before the message is shown.
                if (fid == "")
                {
                    myCommand.Dispose();
                    myConnection.Close();
                    myConnection.Dispose();
                    sharecode.OutMsgBox("该帖子不存在或已被删除", true);
                }
                Img_addnew.Attributes.Add("onclick", "window.open('add.aspx?addnew=true&DTable_b=" + fid + "','_self','')");
                //查询List_Web
                myCommand.CommandText = "select 栏目名称,栏目介绍,栏目图标,版主,(select top 1 b.栏目名称 from DTable_BBS_Board b where b.id=a.父栏目) as 父栏目名称 from DTable_BBS_Board a where id=" + fid;
                myReader = myCommand.ExecuteReader();
                string list_title = "", list_jj = "", list_img = "", list_bz = "",list_upname="";
                if (myReader.Read())
                {
                    if (!myReader.IsDBNull(4)) list_upname = myReader.GetValue(4).ToString();
                    if (!myReader.IsDBNull(3)) list_bz = myReader.GetValue(3).ToString();
                    if (!myReader.IsDBNull(2)) list_img = myReader.GetValue(2).ToString();
                    if (!myReader.IsDBNull(1)) list_jj = myReader.GetValue(1).ToString();
                    if (!myReader.IsDBNull(0)) list_title = myReader.GetValue(0).ToString();
                }myReader.Close();
                // Appends to the existing text of L_bz rather than replacing it.
                L_bz.Text +=list_bz;
                if (list_upname != "") L_list.Text = list_upname + " → ";
                if (list_title != "") L_list.Text += "<a href=list.aspx?DTable_b=" + fid + ">" + list_title + "</a>";
                myCommand.Dispose();
                myConnection.Close();
                myConnection.Dispose();
                Label2.Text = tablestr.ToString();
                // Entries are separated by ^ and start with a position in Edit_FieldList (0 id
                // through 8 栏目). Entries 5, 6, 7 and 8 give autovalue values for 发布人, IP地址, 父ID
                // and 栏目: the session user, the client address, the viewed thread id and that
                // thread's board.
                DTable1.Edit_FieldFormat = "2||htmledit|img_bbs/||||^3||urlfile|./img_up||./file_up/mini/|||^4||urlfile|./file_up/|||||^5||autovalue|" + sharecode.GetSessionValue(sharecode.strUserSName) + "||||^7||autovalue|" + m_viewid + "||||^6||autovalue|" + this.Page.Request.UserHostAddress.ToString() + "||||^8||autovalue|"+fid+"||||";
                // When the form carries field5, Edit_SQL_AddEnd adds 7 积分 to the user named there,
                // with single quotes doubled for the SQL literal.
                if (sharecode.GetFormValue("field5") != "") DTable1.Edit_SQL_AddEnd = "update DTable_User set 积分=积分+7 where 用户名='" + sharecode.GetFormValue("field5").Replace("'", "''") + "'";
            }
            else if (m_viewid != "" && sharecode.GetFormValue("submitaddnew") != "" && sharecode.GetFormValue("field7") != "")
            {
                SqlConnection myConnection = new SqlConnection(sharecode.ConnStr);
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand("update DTable_BBS set 排序=(select top 1 max(排序) from DTable_BBS b) +1 where id=@id", myConnection);
                myCommand.Parameters.Add(new SqlParameter("@id", sharecode.GetFormValue("field7")));
                try { myCommand.ExecuteNonQuery(); }
                catch { }
                myCommand.Dispose();
                myConnection.Close();
                myConnection.Dispose();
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
    public class showinfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_title;
		protected System.Web.UI.WebControls.Label L_title1;
		protected System.Web.UI.WebControls.Label L_mg;
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.WebControls.Label L_text;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
            this.L_bbsname.Text = sharecode.strBBSName;
            string il = sharecode.GetQueryStringValue("id");
            if(!sharecode.IsNumeric(il))sharecode.OutMsgBox("传入的参数错误!",true);
            SqlConnection myConnection = new SqlConnection(sharecode.ConnStr);
            // A notice is found only while @now lies between 开始时间 and 结束时间. Outside that window
            // the labels stay empty and guser stays empty, so no edit link appears.
            SqlCommand myCommand = new SqlCommand("select id,广播主题,广播内容,发布人,发布时间,点击率,所属栏目 from DTable_BBS_info where id=@id and @now between 开始时间 and 结束时间", myConnection);
            myCommand.Parameters.Add(new SqlParameter("@id", il));
            myCommand.Parameters.Add(new SqlParameter("@now", DateTime.Now));
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            string guser="",l_id="";
            if(myReader.Read())
            {
                this.L_title.Text = myReader.GetValue(1).ToString();
                this.L_title1.Text=this.L_title.Text;
                if (!myReader.IsDBNull(3)) guser = myReader.GetValue(3).ToString();
                if (!myReader.IsDBNull(6)) l_id = myReader.GetValue(6).ToString();
                this.L_text.Text = myReader.GetValue(2).ToString() + "<br><br><strong>阅读:</strong>" + myReader.GetValue(5).ToString() + "<br>" + myReader.GetValue(3).ToString() + "发布于" + myReader.GetValue(4).ToString();
            }
            myReader.Close();
            // The click-count update has no time-window condition, so it runs for any id passed
            // in, whether or not a notice was found; errors are ignored.
            myCommand.CommandText = "update DTable_BBS_info set 点击率=点击率+1 where id=@id";
            try { myCommand.ExecuteNonQuery(); } 
            catch { }	//增加点击率
            myCommand.Dispose();
            myConnection.Close();
            myConnection.Dispose();
            // The edit link is shown to the notice's own 发布人 when logged in under that name, or to
            // any super-admin session.
            if ((guser != "" && guser == sharecode.GetSessionValue(sharecode.strUserSName)) || sharecode.GetSessionValue(sharecode.strSuperAdminSName) != "")
            {
                L_mg.Text = "[<a href=update.aspx?b=" + l_id + "&id=" + il + "&op=ggedt&meditid=" + il + "&furl=" + this.Page.Request.Url.AbsoluteUri.ToString() + ">更新公告</a>]";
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
	/// <summary>
	/// showuser 的摘要说明。
	/// </summary>
	public class showuser : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label L_hideinput;
		protected System.Web.UI.WebControls.Label L_info;
		protected System.Web.UI.WebControls.Label L_link;
		protected System.Web.UI.WebControls.Label L_frame;
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
            this.L_bbsname.Text = sharecode.strBBSName;
			DTable1.TableName="DTable_User";
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.Page_Pos=1;
			string tUser=sharecode.GetQueryStringValue("username");
            string m_orderby = sharecode.GetQueryStringValue("orderby");
            // Any non-empty orderby sorts every member by the seventh column, 发贴数, in descending
            // order, and ignores username.
            if(m_orderby!="")DTable1.List_SQL = "select a.id,a.用户名 as 用户,a.性别,a.邮箱,a.门派,a.登录次数,(select count(*) from DTable_BBS b where b.发布人=a.用户名) as 发贴数 from DTable_User a order by 7 desc";
			else if(tUser!="")DTable1.List_SQL="select id,用户名 as 用户,性别,邮箱,门派,登录次数,(select count(*) from DTable_BBS b where b.发布人=用户名) as 发帖数 from DTable_User where 用户名 like '%"+tUser.Replace("'", "''")+"%' order by id desc";
			else DTable1.List_SQL="select id,用户名 as 用户,性别,邮箱,门派,登录次数,(select count(*) from DTable_BBS b where b.发布人=用户名) as 发贴数 from DTable_User order by id desc";
			DTable1.List_FieldFormat="2||boolean|男|女|||";
			DTable1.List_Sty_Title="align=center style='color:#FFFFFF;background-image:url(img_bbs/bg1.gif)'";
			DTable1.List_Sty_Table=" width='100%' border=\"1\" cellpadding=\"3\" cellspacing='0' bordercolor='#111111' bordercolorlight='#666688' bordercolordark='#666688' style='border-collapse: collapse' align='center'";
			DTable1.Show_FieldList="id,用户名,性别,邮箱,个人爱好,头像,签名,手机号码,积分,门派,登录次数,最后一次登录,注册时间";
			DTable1.Show_FieldFormat="2||boolean|男|女||||^5||urlimage|./img_face/||||";
			DTable1.Show_Sty=true;
			// When mviewid is present, an iframe loads showUserRcd.aspx for that member, passing
			// the value as User_ID.
			string tUserRcd=sharecode.GetQueryStringValue("mviewid");
			if(tUserRcd!="")L_frame.Text="用户帖子列表:<hr height=1><IFRAME id=\"showUserRcd\" name=\"showimg\" hspace=\"0\" vspace=\"0\" src=\"showUserRcd.aspx?User_ID="+HttpUtility.UrlEncode(tUserRcd)+"\" frameBorder=\"0\" width=\"100%\" scrolling=\"auto\" height=\"100%\"></IFRAME>";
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
	/// <summary>
	/// showUserRcd 的摘要说明。
	/// </summary>
	public class showUserRcd : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			string tUserRcd=sharecode.GetQueryStringValue("User_ID");
			// A non-numeric User_ID falls back to 0, so only posts by a DTable_user row with id 0
			// are listed.
			if(!sharecode.IsNumeric(tUserRcd))tUserRcd="0";
			DTable1.TableName="DTable_bbs";
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.Page_Pos=1;
			// Posts are listed newest first, with no 删除 condition.
			DTable1.List_SQL="select a.id,a.主题,a.发布时间 from DTable_BBS a inner join DTable_user b on a.发布人=b.用户名 where  b.id="+tUserRcd+"  order by a.id desc";
			DTable1.List_Sty_Title="align=center style='color:#FFFFFF;background-image:url(img_bbs/bg1.gif)'";
			DTable1.List_Sty_Table=" width='100%' border=\"0\" cellpadding=\"3\" cellspacing='0' bordercolor='#111111' bordercolorlight='#666688' bordercolordark='#666688' style='border-collapse: collapse' align='center'";
			DTable1.Show_Enable=false;
			DTable1.List_ShowTableTitle=false;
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
