/*
 * Sets up the dtable control as a paged guestbook view of the 留言板 table. Page_Load hands the
 * control its connection string, list and detail queries, field formats, styles, search fields and
 * an HTML row template. Editing is switched on only when the session holds a logged-in user.
 * InitializeComponent attaches Page_Load to the Load event during OnInit.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace dtableguest.html
{
	/// <summary>
	/// show 的摘要说明。
	/// </summary>
	public class show : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;
	
		/// <summary>
		/// Runs on every request, including postbacks, so the control gets all of its settings
		/// again before it renders.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DTable1.ConnStr=sharecode.DataconnectString;		//数据库连接
			this.DTable1.TableName="留言板";							//对应的数据表名

			// Sorting on ly_id descending puts the newest messages first; the inner join drops any
			// message whose 表情_id has no matching row in 表情表.
			this.DTable1.List_SQL="select a.ly_id,b.表情,a.标题,a.日期,a.内容,a.ip,a.电子邮件,作者 from 留言板 a inner join 表情表 b on a.表情_id=b.bq_id order by a.ly_id desc";	//列表的SQL语句

			// The statement ends at the ly_id comparison, so it is only complete once an id value
			// is appended.
			this.DTable1.Show_SQL="select a.ly_id,b.表情,a.标题,a.日期,a.内容,a.ip,a.电子邮件,作者 from 留言板 a inner join 表情表 b on a.表情_id=b.bq_id where a.ly_id=";

			this.DTable1.Show_Enable=false;
			
			this.DTable1.List_FieldFormat="1||urlimage|./houtai/img/|||||";
			this.DTable1.Show_FieldFormat="1||urlimage|./houtai/img/|./houtai/img/img_sl/|_blank|||";
			this.DTable1.List_ShowTableTitle=false;    //隐藏列表的标题
			this.DTable1.Show_showFieldName=false;     //隐藏详细显示中的字段名


			
			this.DTable1.List_Sty_Table="width='100%'  border='0' cellpadding='5' align=center ";
			this.DTable1.List_Sty_Title=" bgcolor=''";
			this.DTable1.List_Sty_Row1="";
			this.DTable1.List_Sty_Row2="";
		
			this.DTable1.List_Sty_Mouse="#ffffff|#ffffff|#ffffff";
			this.DTable1.Page_Size=6;
			this.DTable1.Page_Pos=2;
			this.DTable1.Edit_EnableAdd=true;
            // Only checks that a "user" session entry exists, not its value; adding stays open to
            // every visitor.
            this.DTable1.Edit_EnableEdt=(Session["user"]!=null);	//只有登录后台的管理员可以修改留言
			this.DTable1.Search_Mode=2;
			// Entries are separated by ^ and parts by |, giving like searches on 标题 and 内容.
			this.DTable1.Search="标题_dtablestring|标题|like^内容_dtablestring|内容|like";


			//重新定义列表模板
			this.DTable1.List_Templ_Tr1="<tr><td valign=top><TABLE cellSpacing=1 cellPadding=3 width=650 bgColor=#000000><TBODY><TR bgColor=#ffffff><TD class=table001 vAlign=middle width=120 rowSpan=3 bgcolor='#F3F3F3'><CENTER><P><BR><TABLE class=jnfont7 height=20><FONT color=#ffffff></FONT><TBODY></TBODY></TABLE>@@fieldvalue1@@<P>@@fieldvalue7@@</P></CENTER></TD><TD class=table002 style='WORD-BREAK: break-all' vAlign=top width=530 height=30><TABLE cellSpacing=0 cellPadding=0 width='100%'><TBODY><TR><TD colspan='3' align='center'><div align='right'><IMG height=16 src='../image/proper.gif'  width=16 border=0>&nbsp;@@fieldvalue6@@ &#12288; <IMG height=16 alt=@@fieldvalue5@@ src='../image/ip2.gif'  width=16>&nbsp;@@fieldvalue5@@</div></TD> </TR><TR><TD width=35 align='center'><IMG height=14 src='../image/biao.jpg'  width=12></TD><TD width=48>标题：</TD><TD width=431>@@fieldvalue2@@</TD> </TR></TBODY> </TABLE></TD> </TR> <TR bgColor=#ffffff> <TD class=table002 style='WORD-BREAK: break-all' vAlign=top height=53>@@fieldvalue4@@</TD></TR> <TR class=table001> <TD height=13 bgcolor='#F3F3F3'><DIV align=right>&#21457;&#34920;&#20110;:&nbsp;@@fieldvalue3@@&nbsp;&nbsp;</DIV></TD> </TR></TBODY> </TABLE></td></tr>";
			// Both alternating rows use the same template, so every row looks the same.
			this.DTable1.List_Templ_Tr2=this.DTable1.List_Templ_Tr1;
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
