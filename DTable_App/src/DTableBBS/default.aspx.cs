/*
 * Renders the forum home page: site-wide statistics, active broadcasts, a login form or greeting,
 * and a list of boards grouped under top-level sections. Page_Load runs on the Load event, which
 * InitializeComponent attaches. It opens the shared connection oconn, reads the counts and
 * broadcasts, then loads every board row into mytable. For each top-level row it appends a section
 * header to strtext and calls returnChildB, which filters mytable and runs per-board queries on
 * the same open connection. The order matters: oconn must be open and mytable filled before
 * returnChildB runs, and the connection is closed only after the loop ends.
 */
namespace DTable_App.DTableBBS {
  using System;
  using System.Data;
  using System.Web;
  using System.Data.SqlClient;
  using System.Text;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;

  public class _default : System.Web.UI.Page {
    protected System.Web.UI.WebControls.Label L_list;
    protected System.Web.UI.WebControls.Label L_loginInfo;
    protected System.Web.UI.WebControls.Label L_hys;
    protected System.Web.UI.WebControls.Label L_lastuser;
    protected System.Web.UI.WebControls.Label L_zts;
    protected System.Web.UI.WebControls.Label L_yesday;
    protected System.Web.UI.WebControls.Label L_zs;
    protected System.Web.UI.WebControls.Label L_today;
    protected System.Web.UI.WebControls.Label L_top5;
    protected System.Web.UI.WebControls.Label L_gg;

    /// <summary>
    /// Collects the HTML for every section across Page_Load's loop; it is written to L_list only
    /// once, at the end.
    /// </summary>
    public StringBuilder strtext = new StringBuilder();
    /// <summary>
    /// Starts empty and is replaced in Page_Load by the filled board table; returnChildB reads this
    /// field, so it must not be called before that assignment.
    /// </summary>
    public DataTable mytable = new DataTable();
    /// <summary>
    /// Created when the page is constructed but opened only in Page_Load; returnChildB runs its
    /// commands on it and assumes it is already open.
    /// </summary>
    public SqlConnection oconn = new SqlConnection(sharecode.ConnStr);

    //枚举子栏目
    public string returnChildB(string strID) {
      // Builds one HTML block per board whose 父栏目 equals strID, or, when there are none, for the
      // row whose id is strID, so a top-level board with no children is shown as a board itself.
      // It returns an empty string when neither filter matches.
      StringBuilder sb = new StringBuilder();
      // The filter stays set after return; Page_Load iterates mytable.Rows, not DefaultView, so
      // its loop is unaffected.
      mytable.DefaultView.RowFilter = "父栏目=" + strID;
      if (mytable.DefaultView.Count < 1) mytable.DefaultView.RowFilter = "id=" + strID;
      // A single command serves both queries for every board; parameters are cleared at the start
      // of each iteration so the @bid values do not pile up.
      SqlCommand ocmd = new SqlCommand("", oconn);
      SqlDataReader odr;
      // The "today" range runs from midnight to one second before the next midnight, and the
      // BETWEEN comparison includes both ends.
      DateTime dayStart = DateTime.Today;
      for (int i = 0; i < mytable.DefaultView.Count; i++) {
        // Column indexes follow the adapter's select order: 0 id, 1 栏目名称, 2 父栏目, 3 栏目介绍, 4 栏目图标, 5
        // 版主.
        string name = mytable.DefaultView[i][2].ToString();     //父栏目
        string bid = mytable.DefaultView[i][0].ToString();      //版块id
        string bname = mytable.DefaultView[i][1].ToString();    //版块名
        string bjs = mytable.DefaultView[i][3].ToString();      //版块介绍
        string bico = mytable.DefaultView[i][4].ToString();     //版块图标
        string byonghu = mytable.DefaultView[i][5].ToString();  //版块用户
        string CountZhuti = "";     //主题数
        string CountHuifu = "";     //回复数
        string TodayZhuti = "";     //今日主题数
        string TodayHuifu = "";     //今日回复数
        // The four counts come from scalar subqueries, but a row comes back only if DTable_BBS has
        // at least one row for this board, deleted or not. Otherwise Read is false and the counts
        // stay empty.
        ocmd.CommandText = "select top 1 (select count(*) from DTable_BBS a where a.栏目=@bid and a.父id=0 and a.删除=0) as 帖子总数,(select count(*) from DTable_BBS b where b.栏目=@bid and b.父id>0 and b.删除=0) as 回复总数,(select count(*) from DTable_BBS c where c.栏目=@bid and c.父id=0 and c.删除=0 and c.发布时间 between @dayStart and @dayEnd) as 今日帖子总数,(select count(*) from DTable_BBS d where d.栏目=@bid and d.父id>0 and d.删除=0 and d.发布时间 between @dayStart and @dayEnd) as  今日回复总数 from DTable_BBS e where e.栏目=@bid";
        ocmd.Parameters.Clear();
        ocmd.Parameters.AddWithValue("@bid", bid);
        ocmd.Parameters.AddWithValue("@dayStart", dayStart);
        ocmd.Parameters.AddWithValue("@dayEnd", dayStart.AddDays(1).AddSeconds(-1));
        // Each reader is closed before the next ExecuteReader on the same connection; the second
        // query cannot run while this one is open.
        odr = ocmd.ExecuteReader();
        if (odr.Read()) {
          CountZhuti = odr.GetValue(0).ToString();
          CountHuifu = odr.GetValue(1).ToString();
          TodayZhuti = odr.GetValue(2).ToString();
          TodayHuifu = odr.GetValue(3).ToString();
        }
        // Example: a board with no posts at all returns no row, so all four counts fall back to
        // "0" here.
        if (CountZhuti == "") CountZhuti = "0";
        if (CountHuifu == "") CountHuifu = "0";
        if (TodayZhuti == "") TodayZhuti = "0";
        if (TodayHuifu == "") TodayHuifu = "0";
        odr.Close();
        // This query reuses the @bid parameter still held in the collection; @dayStart and @dayEnd
        // stay attached but are not referenced. It returns the five newest rows by id, replies
        // included.
        ocmd.CommandText = "select top 5 id,主题,发布人,发布时间,ip地址,点击率,父id from DTable_BBS where 删除=0 and 栏目=@bid order by id desc";
        odr = ocmd.ExecuteReader();
        StringBuilder sb1 = new StringBuilder();
        while (odr.Read()) {
          string postid = "";      //发帖id
          // Today's posts are found by comparing yyyy-MM-dd strings and are wrapped in a dark red
          // font; older posts use the same format without colour.
          string ThisDate = odr.GetDateTime(3).ToString("yyyy-MM-dd");
          if (ThisDate.ToString() == System.DateTime.Now.ToString("yyyy-MM-dd"))      //今日帖子日期高亮
            ThisDate = "<font color=#990000>" + odr.GetSqlDateTime(3).Value.ToString("yy年MM月dd日 HH:mm") + "</font>";
          else
            ThisDate = odr.GetSqlDateTime(3).Value.ToString("yy年MM月dd日 HH:mm");
          // A reply links to its parent topic and a topic links to itself, with the row id as
          // anchor. Example: reply 57 under topic 12 gives show.aspx?addnew=true&rMviewid=12#57.
          if (odr.GetValue(6).ToString() != "0") postid = odr.GetValue(6).ToString(); else postid = odr.GetValue(0).ToString();
          sb1.Append("<tr>" +
                                      "<td>" +
                                      "<img src=\"img_bbs/Forum_readme.gif\" width=\"6\" height=\"6\">" +
                                      HttpUtility.HtmlEncode(odr.GetValue(1).ToString()) +
                                      "<br></td> " +
                                      "<td width=\"100\">作者：" +
                                      HttpUtility.HtmlEncode(odr.GetValue(2).ToString()) +
                                      "</td> " +
                                      "<td width=\"170\">日期：" + ThisDate + "" +
                                      "<a href=\"show.aspx?addnew=true&rMviewid=" + postid + "#" + odr.GetValue(0) + "\"><img src=\"img_bbs/lastpost.gif\" width=\"11\" height=\"10\" border=\"0\"></a></td>" +
                                      "</tr> ");
        }
        // sb1 is empty only when the reader returned no rows, because any appended row is far
        // longer than 10 characters. In that case a single placeholder row is added.
        if (sb1.Length < 10)
          sb1.Append("<tr><td>暂无帖子</td><td>&nbsp;</td><td>&nbsp;</td></tr>");
        odr.Close();
        //generate table
        if (bico != "")
          bico = "<img src=img_bbsSet/" + bico + " width=80>";
        else
          bico = "&nbsp;";
        // Each board is a two-row table. The first row holds the board name (linking to
        // list.aspx?DTable_b=id), the description, the icon and the counts. The second row holds
        // the latest-post rows from sb1.
        sb.Append("<table width=\"100%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#111111\" bordercolorlight=\"#666688\" bordercolordark=\"#666688\" style=\"border-collapse: collapse\">" +
                      " <tr> " +
                                            "<td width=\"20\" rowspan=\"2\" align=\"center\"><img src=\"img_bbs/nonews.gif\" width=\"24\" height=\"24\"></td> " +
                                            "<td> " +
                                            "<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">" +
                                            " <tr> <td valign=\"top\"><a href=\"list.aspx?DTable_b=" + bid + "\"><font color=#000099><strong>==" + bname + "==</strong></font></a><br>" +
                                            "<img src=\"img_bbs/Forum_readme.gif\" width=\"10\" height=\"10\"> " + bjs + "</td> " +
                                            "<td width=\"80\">" + bico + "</td> </tr> </table></td> " +
                                            "<td width=\"23%\">" +
                                            "<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\"> " +
                                            "<tr> <td>一共</td> <td><strong>" + CountZhuti + "</strong></td> <td>个主题，</td> <td><strong>" + CountHuifu + "</strong></td> <td>篇回复</td> </tr> " +
                                            "<tr> <td>今日</td> <td><strong>" + TodayZhuti + "</strong></td> <td>个主题，</td> <td><strong>" + TodayHuifu + "</strong></td> <td>篇回复</td> </tr> " +
                                            "<tr> <td colspan=\"5\">板主:" + byonghu + "</td> </tr> </table>" +
                                            " </td> " +
                      "</tr> " +
                      "<tr> " +
                      "<td colspan=\"2\" bgcolor=\"#E9EDF3\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">" + sb1.ToString() + "</table></td> " +
                      "</tr>" +
                      "</table>"
                    );
      }
      ocmd.Dispose();
      return sb.ToString();
    }
    /// <summary>
    /// An empty session value is treated as not logged in. In that case the form is pre-filled from
    /// the name and password cookies; otherwise only a greeting is shown.
    /// </summary>
    private void Page_Load(object sender, System.EventArgs e) {
      string s_user = sharecode.GetSessionValue(sharecode.strUserSName);
      if (s_user == "") {
        s_user = sharecode.GetCookieValue(sharecode.strUserNameCookieName);
        string passwd = sharecode.GetCookieValue(sharecode.strPassWordCookieName);
        // The value from GetRndPassword(6) is kept in the login_yzm cookie for 20 minutes and also
        // sent as the hidden yzm field. The form posts into the hidden loginframe iframe, so the
        // page itself does not navigate away.
        string yzm = sharecode.GetRndPassword(6);
        HttpContext.Current.Response.Cookies["login_yzm"].Value = yzm;
        HttpContext.Current.Response.Cookies["login_yzm"].Expires = DateTime.Now.AddMinutes(20);
        L_loginInfo.Text = "<span name='welcome' id='welcome'>欢迎" + HttpUtility.HtmlEncode(s_user) + "访问DTable论坛, 如果您还没有注册,请点击<a href=\"../register/\" target=\"_blank\">这里</a></span><br>" +
                                    "<TABLE id=\"logintable\" border=0 width='100%' cellspacing='5'>" +
                                    "<form name='formlogin' target=\"loginframe\" method=\"post\" action=\"../register/userlogin.aspx?type=default\"><tr>" +
                                    "<td>" +
                                    " 用户名: <input type=\"text\" size=\"6\" name=\"yhm\" value=\"" + HttpUtility.HtmlEncode(s_user) + "\">" +
                                    "&nbsp;&nbsp;密码: <input type=\"password\" name=\"mm\" value=\"" + HttpUtility.HtmlEncode(passwd) + "\" size=\"6\">" +
                                    "&nbsp;记住密码: <select id=\"ls\" name=\"ls\">" +
                                    "<option value=\"0\">每次登录</option>" +
                                    "<option value=\"7\">1周</option>" +
                                    "<option value=\"30\">1月</option>" +
                                    "<option value=\"365\" selected>1年</option>" +
                                    "</select>" +
                                    "&nbsp;<input type=\"hidden\" name=\"yzm\" value=\"" + HttpUtility.HtmlEncode(yzm) + "\">" +
                                    "<input type=\"submit\" name=\"userlogin\" value=\"登录\"></td>" +
                                    "</tr></form></table>" +
                                    "<IFRAME name=\"loginframe\" src=\"about:blank\" width=\"1\" height=\"0\"></IFRAME>";
      } else
        L_loginInfo.Text = "欢迎[" + HttpUtility.HtmlEncode(s_user) + "]";
      // The connection must be opened here, before the statistics query and before any
      // returnChildB call; it is closed only after the board loop.
      oconn.Open();

      SqlCommand ocmd;
      SqlDataReader odr;
      DateTime todaytime = new DateTime();
      todaytime = System.DateTime.Now;
      // Six subqueries return one row. Because of "from DTable_user", no row comes back when the
      // user table is empty, and the labels keep their markup values.
      ocmd = new SqlCommand("select top 1 (select count(*) from DTable_User) as 用户总数,(select count(*) from DTable_BBS where 删除=0) as 帖子总数,(select count(*) from DTable_BBS where 删除=0 and 父id=0) as 主题总数,(select top 1 用户名 from DTable_user order by id desc) as 最后注册用户,(select count(*) from DTable_BBS where 删除=0 and 发布时间 between @todayStart and @todayEnd) as 今日发帖,(select count(*) from DTable_BBS where 删除=0 and 发布时间 between @yesStart and @yesEnd) as 昨日发帖 from DTable_user", oconn);
      ocmd.Parameters.AddWithValue("@todayStart", todaytime.Date);
      ocmd.Parameters.AddWithValue("@todayEnd", todaytime.Date.AddDays(1).AddSeconds(-1));
      //昨天日期
      ocmd.Parameters.AddWithValue("@yesStart", todaytime.Date.AddDays(-1));
      ocmd.Parameters.AddWithValue("@yesEnd", todaytime.Date.AddSeconds(-1));
      odr = ocmd.ExecuteReader();

      // Reader indexes: 0 users, 1 posts not deleted, 2 topics, 3 newest user name, 4 today's
      // posts, 5 yesterday's posts.
      if (odr.Read()) {
        L_zs.Text = odr.GetValue(1).ToString();
        L_hys.Text = "<a href=showuser.aspx>" + odr.GetValue(0).ToString() + "</a>";
        L_lastuser.Text = "<a href=showuser.aspx?username=" + HttpUtility.UrlEncode(odr.GetValue(3).ToString()) + ">" + HttpUtility.HtmlEncode(odr.GetValue(3).ToString()) + "</a>";
        L_zts.Text = odr.GetValue(2).ToString();
        L_yesday.Text = odr.GetValue(5).ToString();
        L_today.Text = odr.GetValue(4).ToString();
      }
      odr.Close();
      //广播
      ocmd.CommandText = "select top 5 id,广播主题 from DTable_BBS_info where @now between 开始时间 and 结束时间 order by id desc";
      // The date parameters from the statistics query remain on the command; only @now is added.
      // It selects the five newest broadcasts whose time window contains the current moment.
      ocmd.Parameters.AddWithValue("@now", DateTime.Now);
      odr = ocmd.ExecuteReader();
      StringBuilder sb = new StringBuilder();
      while (odr.Read())
        sb.Append("<a href=showinfo.aspx?id=" + odr.GetValue(0).ToString() + ">" + odr.GetValue(1).ToString() + "</a>&nbsp;&nbsp;&nbsp;");
      odr.Close();
      L_gg.Text = sb.ToString();
      //结束广播检测
      ocmd.Dispose();
      //Bind grid
      SqlDataAdapter adapter = new SqlDataAdapter("select id,栏目名称,父栏目,栏目介绍,栏目图标,版主 from DTable_BBS_Board order by 父栏目,排序 desc", oconn);
      DataSet ds = new DataSet();
      adapter.Fill(ds, "dtable_bor");
      // This replaces the field's empty table so that returnChildB can filter the loaded boards.
      mytable = ds.Tables["dtable_bor"];
      ds.Dispose();
      adapter.Dispose();
      //apend to table
      for (int i = 0; i < mytable.Rows.Count; i++) {
        string name = mytable.Rows[i][2].ToString();    //父栏目
        string bid = mytable.Rows[i][0].ToString();     //栏目ID
        string bname = mytable.Rows[i][1].ToString();   //栏目名称
        // Only rows whose 父栏目 is "0" start a section; child boards are rendered inside
        // returnChildB. A <br> separates sections but is not added before row 0.
        if (name == "0") {
          if (i > 0) strtext.Append("<br>");
          strtext.Append("<table width=\"100%\" border=\"1\" cellpadding=\"3\" cellspacing=\"0\" bordercolor=\"#111111\" bordercolorlight=\"#666688\" bordercolordark=\"#666688\" style=\"border-collapse: collapse\"> " +
                        "<tr> <td colspan=\"3\" background=\"img_bbs/bg1.gif\">" +
                        "<table width=\"100%\" border=\"0\" cellpadding=\"3\" cellspacing=\"0\"> " +
                        "<tr> <td height=\"18\"><span class=\"style1\">" + bname + "</span></td> </tr> </table></td> </tr></table>");
          strtext.Append(returnChildB(bid));
        }
      }
      // The connection is closed only here, after the last returnChildB call has used it.
      oconn.Close();
      oconn.Dispose();
      L_list.Text = strtext.ToString();
    }

    override protected void OnInit(EventArgs e) {
      //
      // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
      //
      InitializeComponent();
      // InitializeComponent runs before base.OnInit, so the Page_Load handler is already attached
      // when the Load event fires.
      base.OnInit(e);
    }

    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent() {
      this.Load += new System.EventHandler(this.Page_Load);
    }
  }
}
