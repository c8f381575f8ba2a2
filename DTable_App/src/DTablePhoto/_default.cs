/*
 * Builds a photo album home page on each load. It first reads overall photo counts into labels. It
 * then renders up to five of the most-clicked photos that the session user may see. Last, it
 * configures the DTable1 control to list album owners through an HTML template. One connection and
 * command serve both queries in turn, so the first reader has to be closed before the command runs
 * again. Page_Load is attached to Load in OnInit, through InitializeComponent.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace DTable_App.DTablePhoto
{
    public class _default: System.Web.UI.Page
    {
        protected Label L_bbsname;
        protected Label L_hys;
        protected Label L_lastuser;
        protected Label L_today;
        protected Label L_zts;
        protected Label L_yesday;
        protected Label L_top5;
        protected Label L_gks;
        protected Label L_wgks;
        protected Label L_xcs;
        protected Label L_yhm;
        protected Label L_addnew;
        protected dtable.dTable DTable1;
        protected Label L_zs;

        private void Page_Load(object sender, EventArgs e)
        {
            DTable1.ConnStr = sharecode.ConnStr;
            DTable1.TableName = "DTable_Photo_Kind";
            string userid = sharecode.GetSessionValue(sharecode.strUserSName);
            // The user id comes from the session, so with no signed-in user both query strings in
            // the link carry an empty user value.
            L_addnew.Text = "<a href=add.aspx?addnew=true&type=xc&user=" + userid + "&furl=list.aspx?user=" + userid + ">" + L_addnew.Text + "</a>";

            // The date string marks out a window from 0:00:00 to 23:59:59 of the current day, and
            // photos whose 发布时间 falls in it are counted as uploaded today.
            string today = DateTime.Now.ToString("yyyy-MM-dd");

            SqlConnection conn = new SqlConnection(sharecode.ConnStr);
            // The four subqueries are selected once per row of DTable_Photo_kind, and top 1 keeps
            // a single row. If that table is empty, no row comes back and the count labels keep
            // their previous text.
            SqlCommand cmd = new SqlCommand("select top 1 (select count(*) from DTable_Photo b) as 照片总数,(select count(*) from DTable_Photo b where 公开=1) as 公开数,"
                    + "(select count(*) from DTable_Photo b where 发布时间 between '" + today + " 0:00:00' and '" + today + " 23:59:59') as 今日上传数,"
                    + "(select count(*) from DTable_Photo_Kind) as 相册总数"                   
                    + " from DTable_Photo_kind a",
                    conn);
            conn.Open();
            SqlDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                L_zs.Text = dr.GetValue(0).ToString();             
                L_gks.Text = dr.GetValue(1).ToString();
                L_today.Text = dr.GetValue(2).ToString();
                // The non-public count is the total minus the public count, so 40 photos with 25
                // public gives 15.
                L_wgks.Text = Convert.ToString(dr.GetInt32(0) - dr.GetInt32(1));
                L_xcs.Text = dr.GetValue(3).ToString();
            }
            // The reader is closed here because the same command and connection are reused for the
            // next ExecuteReader.
            dr.Close();
            // A non-empty user also sees photos they published and photos whose 允许用户 list names
            // them.
            if (userid != "")
            {
                // Wrapping 允许用户 in commas makes the LIKE match whole entries only. "ab,cd" becomes
                // ",ab,cd,", which matches user cd but not user c.
                cmd.CommandText = "select top 5 a.id,a.照片主题,a.说明,a.照片地址,a.点击率,a.发布时间,b.照片类别,b.所有人 from DTable_Photo a inner join DTable_Photo_Kind b "+
                                    "on a.类别=b.id where (a.公开=1 or a.发布人=@user or ',' + a.允许用户 + ',' like '%,' + @user + ',%') order by a.点击率 desc";
                cmd.Parameters.AddWithValue("@user", userid);
            }
            else cmd.CommandText = "select top 5 a.id,a.照片主题,a.说明,a.照片地址,a.点击率,a.发布时间,b.照片类别,b.所有人 from DTable_Photo a inner join DTable_Photo_Kind b "+
                                    "on a.类别=b.id where a.公开=1 order by a.点击率 desc";
            dr = cmd.ExecuteReader();
            System.Text.StringBuilder xc = new System.Text.StringBuilder();
            while (dr.Read())
            {
                // Column 7 (所有人) and column 3 (照片地址) form the thumbnail path
                // img_user/owner/mini/file. Column 1 and column 6 in brackets make the caption.
                xc.Append("<td align=center><img src=\"img_user/" + HttpUtility.HtmlAttributeEncode(dr.GetValue(7).ToString()) + "/mini/" + HttpUtility.HtmlAttributeEncode(dr.GetValue(3).ToString()) + "\" border=\"0\"><br>" + HttpUtility.HtmlEncode(dr.GetValue(1).ToString()) + "[" + HttpUtility.HtmlEncode(dr.GetValue(6).ToString()) + "]</td>");                
            }
            dr.Close();
            cmd.Dispose();
            conn.Close();
            conn.Dispose();

            // When no photo row was read, L_top5 keeps its existing text.
            if (xc.Length > 0) L_top5.Text = "<table border=0><tr>"+ xc.ToString() + "</tr></table>";

            // Both branches give the same query apart from spacing, so the signed-in case differs
            // only in filling L_yhm.
            if (userid != "")
            {
                // The query yields one row per owner, and its fifth column repeats 所有人.
                DTable1.List_SQL = "SELECT a.所有人,count(*) as 相册数,(select count(*) from DTable_Photo b where b.发布人=a.所有人) as 图片数,"
                                    + "(select top 1 照片地址 from DTable_Photo c where c.发布人=a.所有人 and c.公开=1 order by c.本类首页显示 desc,c.id desc) as 封面图片,a.所有人 "
                                    +"FROM DTable_Photo_Kind a GROUP BY all a.所有人";
                L_yhm.Text = userid;
            }
            else DTable1.List_SQL = "SELECT a.所有人,count(*) as 相册数,(select count(*) from DTable_Photo b where b.发布人=a.所有人) as 图片数,"
                                        + "(select top 1 照片地址 from DTable_Photo c where c.发布人=a.所有人 and c.公开=1 order by c.本类首页显示 desc,c.id desc) as 封面图片,a.所有人"
                                        + " FROM DTable_Photo_Kind a GROUP BY all a.所有人";
            DTable1.Show_Enable = false;
            DTable1.List_Templ_Tr1 = "<tr><td width=\"149\" height=\"141\" align=\"center\" background=\"images/bg001.jpg\" valign=middle>"
                + "<table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\">"
                + "<tr><td align=center><a href=list.aspx?user=@@fieldvalue4@@>[@@fieldvalue4@@的在线相册]</a></td></tr>"
                + "<tr> <td align=\"center\">共@@fieldvalue1@@集相册,@@fieldvalue2@@张图片</td> </tr> </table>"
                + " </td></tr>";
            // Both row templates are the same, so every cell looks alike.
            DTable1.List_Templ_Tr2 = DTable1.List_Templ_Tr1;
            DTable1.List_Templ_Col = 3;
            DTable1.List_Sty_Table = "table height=\"145\" border=\"0\" cellpadding=\"0\" cellspacing=\"19\"";
            DTable1.Page_Pos = 1;
            DTable1.Page_Align = "center";
        }

        /// <summary>
        /// Load is subscribed before base.OnInit runs, which is what makes Page_Load execute.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
