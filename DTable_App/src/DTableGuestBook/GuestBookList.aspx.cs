/*
 * Renders the public guestbook as a paged list of messages whose 注销 flag is 0, newest first, using
 * DTable1 with the detail view turned off. Each row is drawn from a custom HTML template whose
 * @@fieldvalueN@@ placeholders take the Nth column of List_SQL.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace DTable_App.DTableGuestBook
{
	public class GuestBookList : System.Web.UI.Page
	{
		protected dtable.dTable DTable1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DTable1.ConnStr="data source=localhost;integrated security=sspi;initial catalog=DTable_App";
			this.DTable1.TableName="留言板";
			// Column order matters to the template below: 0 ly_id, 1 表情, 2 标题, 3 日期, 4 内容, 5 ip, 6
			// 电子邮件, 7 作者.
			this.DTable1.List_SQL="select a.ly_id,a.表情,a.标题,a.日期,a.内容,a.ip,a.电子邮件,作者 from 留言板 a where a.注销=0  order by a.ly_id desc";
			this.DTable1.Show_Enable=false;
			// Column 1 (表情) is shown as an image taken from the img_face folder.
			this.DTable1.List_FieldFormat="1||urlimage|img_face|||||";
			this.DTable1.List_ShowTableTitle=false;
			this.DTable1.List_Sty_Table="width='100%'  border='0' cellpadding='5' align=center ";
			this.DTable1.List_Sty_Row1="";
			this.DTable1.List_Sty_Row2="";
			this.DTable1.List_Sty_Mouse="#ffffff|#ffffff|#ffffff";
			// Six messages per page.
			this.DTable1.Page_Size=6;
			this.DTable1.Page_Pos=1;

			// The left cell holds the face image (1) and the author (7). The header rows show the
			// subject (2), the e-mail (6) and the IP (5, also used as the icon's alt text).
			// Content (4) and date (3) follow in their own rows.
			DTable1.List_Templ_Tr1="<tr><td valign=top>"
				+"<TABLE width='100%' cellpadding='1' cellspacing=1 bordercolor='#666666' bgcolor=#666666> "
				+"<TBODY> "
				+"<TR bgColor=#ffffff> "
				+"<TD class=table001 vAlign=top width=120 rowSpan=3 bgcolor='#F3F3F3' align=center> "
				+"<P><BR> "
				+"<TABLE class=jnfont7 height=20> "
				+"<FONT color=#ffffff></FONT> "
				+"<TBODY> "
				+"</TBODY> "
				+"</TABLE> "
				+"@@fieldvalue1@@ "
				+"<P>@@fieldvalue7@@</P> "
				+"</TD> "
				+"<TD vAlign=top bgcolor='#ffffff' class=table002 style='WORD-BREAK: break-all'><TABLE width='100%'> "
				+"<TBODY> "
				+"<TR bgcolor=#EEEEEE> "
				+"<TD width=43 align='center'><IMG height=14 src='images/biao.jpg' width=12></TD> "
				+"<TD colspan='3' align=left valign=middle bgcolor='#EEEEEE'>主题：<strong>@@fieldvalue2@@</strong></TD> "
				+"</TR> "
				+"<TR bgcolor=#FFFFFF> "
				+"<TD align='center'><IMG height=16 src='images/proper.gif' width=16 border=0></TD> "
				+"<TD align=left valign=middle>@@fieldvalue6@@</TD> "
				+"<TD width='28' align=left valign=middle><img height=16 alt=@@fieldvalue5@@ src='images/ip2.gif' width=16></TD> "
				+"<TD width='215' align=left valign=middle>@@fieldvalue5@@</TD> "
				+"</TR> "
				+"</TBODY> "
				+"</TABLE> "

				+"</TD> "
				+"</TR> "
				+"<TR bgColor=#ffffff> "
				+"<TD class=table002 style='WORD-BREAK: break-all' vAlign=top>@@fieldvalue4@@</TD> "
				+"</TR> "
				+"<TR class=table001> "
				+"<TD height=13 bgcolor='#F3F3F3'>"
				+"<DIV align=right>&nbsp;@@fieldvalue3@@</DIV></TD> "
				+"</TR> "
				+"</TBODY> "
				+"</TABLE></td></tr>";
			// Both row templates are the same, so odd and even rows look identical.
			DTable1.List_Templ_Tr2=DTable1.List_Templ_Tr1;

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
