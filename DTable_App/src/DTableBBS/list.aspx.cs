/*
 * Renders the topic list of one board, chosen by the DTable_b query value. After it rejects a
 * non-numeric value, it reads three things in turn through one open connection and one reused
 * SqlCommand: the board header row, the broadcast notices now in force, and, when a search or the
 * 精华 filter is asked for, the ids of matching threads. The connection is closed before DTable1 is
 * configured, because DTable1 gets its own ConnStr along with the final list query. The page URL
 * is stored in the sharecode.strFromUrlSName cookie for 20 minutes, as show.aspx also does.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Text;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using dtable;

namespace DTable_App.DTableBBS
{
	public class BoardListPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_list;
		protected System.Web.UI.WebControls.Image Img_addnew;
		protected dtable.dTable DTable1;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label L_info;
		protected System.Web.UI.WebControls.Label L_link;
		protected System.Web.UI.WebControls.Label L_bz;
		protected System.Web.UI.WebControls.Label L_hideinput;

		protected System.Web.UI.WebControls.Label L_jh;

		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.WebControls.Label L_searchme;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
         
			// 在此处放置用户代码以初始化页面
            L_bbsname.Text = sharecode.strBBSName;
			string  DTable_b=sharecode.GetQueryStringValue("DTable_b");
			// Response.End stops the request here, so only values that sharecode.IsNumeric accepts
			// reach the SQL strings built from DTable_b below.
			if(!sharecode.IsNumeric(DTable_b))
			{
				Page.Response.Write("没有这个栏目！");Page.Response.End();
			}
			L_hideinput.Text="<input type=\"hidden\" name=\"DTable_b\" value=\""+DTable_b+"\">";
			string ms=sharecode.GetCookieValue(sharecode.strUserNameCookieName);
			if(ms!="")
			{
				L_user.Text=this.Page.Server.HtmlEncode(ms);
				// When the user-name cookie holds a name, the existing text of L_searchme becomes
				// a link. It reloads this page with that name as DTable_BBS_kw, a fixed
				// DTable_BBS_Se value and the same board. When the cookie is empty, the link text
				// is cleared.
				L_searchme.Text= "<a href=list.aspx?DTable_BBS_kw=" + this.Page.Server.UrlEncode(ms) + "&DTable_BBS_Se=%D7%F7%D5%DF&DTable_b=" + DTable_b + "&Submit=GO>" + L_searchme.Text + "</a>";
			}
			else
				L_searchme.Text="";
				
			Img_addnew.Attributes.Add("onclick","window.open('add.aspx?addnew=true&DTable_b="+DTable_b+"','_self','')");
			SqlConnection Conn=new SqlConnection(sharecode.ConnStr);
			Conn.Open();
			// The correlated subquery takes the name of the row whose id equals this board's 父栏目,
			// and gives NULL when there is none.
			SqlCommand Cmd=new SqlCommand("select 栏目名称,栏目介绍,栏目图标,版主,(select top 1 b.栏目名称 from DTable_BBS_Board b where b.id=a.父栏目) as 父栏目名称 from DTable_BBS_Board a where id=" + DTable_b,Conn);
			SqlDataReader DR=Cmd.ExecuteReader();
			string DTable_list="";
			string DTable_Desc="";
			string DTable_pic="";
			string DTable_bz="";
			string DTable_Parent="";
			// When no board row matches, all five strings stay empty; each NULL column also leaves
			// its own string empty.
			if(DR.Read())
			{
				if(!DR.IsDBNull(4))
					DTable_Parent=DR.GetValue(4).ToString();
				if(!DR.IsDBNull(3))
					DTable_bz=DR.GetValue(3).ToString();
				if(!DR.IsDBNull(2))
					DTable_pic=DR.GetValue(2).ToString();
				if(!DR.IsDBNull(1))
					DTable_Desc=DR.GetValue(1).ToString();
				if(!DR.IsDBNull(0))
					DTable_list=DR.GetValue(0).ToString();
			}
			DR.Close();
			L_bz.Text=this.Page.Server.HtmlEncode(DTable_bz);
			// The same command is reused: its text is replaced and @now is added, and that
			// parameter stays in Cmd.Parameters for the later search query. Rows with 所属栏目 = 0 are
			// listed on every board, alongside the rows for this board.
			Cmd.CommandText="select id,广播主题 from DTable_BBS_info where @now between 开始时间 and 结束时间 and (所属栏目=0 or 所属栏目=" + DTable_b + ")";
			Cmd.Parameters.Add(new SqlParameter("@now", System.DateTime.Now));
			DR=Cmd.ExecuteReader();
			StringBuilder SS=new StringBuilder();
			while(DR.Read())
			{
				SS.Append("<a href=showinfo.aspx?id=" + this.Page.Server.UrlEncode(DR.GetValue(0).ToString()) + ">" + this.Page.Server.HtmlEncode(DR.GetValue(1).ToString()) + "</a>&nbsp;&nbsp;&nbsp;");
			}
			DR.Close();
			L_info.Text=SS.ToString();
			
			L_link.Text="<a href=\"list.aspx?DTable_BBS_JH=true&DTable_b=" + DTable_b + "\"><font color=#FF0000>精华贴</font></a> | <a href=\"../register/usermg1.aspx\">个人资料管理</a> | <a href=\"../admin/default.html\">管理</a>";
			
			// Breadcrumb: the parent name and an arrow come first, then the linked board name; a
			// board without a parent shows only the link.
			if(DTable_Parent!="")
				L_list.Text =this.Page.Server.HtmlEncode(DTable_Parent) +" → ";

			if(DTable_list!="")
				L_list.Text=L_list.Text + "<a href=\"list.aspx?DTable_b=" + DTable_b + "\">" + this.Page.Server.HtmlEncode(DTable_list) +"</a>";

			string keyword = sharecode.GetQueryStringValue("DTable_BBS_kw");
			string Se = sharecode.GetQueryStringValue("DTable_BBS_Se");
			string Jh = sharecode.GetQueryStringValue("DTable_BBS_JH");
			string wherein="";
            // The keyword is HTML-encoded before it builds the LIKE pattern, so the search
            // compares the encoded form: input a<b searches for %a&lt;b%.
            keyword = this.Page.Server.HtmlEncode(keyword);
			// A keyword takes precedence over DTable_BBS_JH. If there is a keyword but Se is none
			// of the four handled values, wherein stays empty and the full list is shown.
			if(keyword!="")
			{
			if(Se=="主题")
				wherein="主题 like @kw"; 
			else if(Se=="作者")
				wherein="发布人 like @kw";
			else if(Se=="内容")
				wherein="内容 like @kw";
			else if(Se=="模糊")
				wherein="主题 like @kw or 发布人 like @kw or 内容 like @kw";
			}
			else if(Jh=="true")
			{
				wherein="点击率>=50";
                L_jh.Text = "精华";
			}

			if(wherein!="")
			{
				// Turns matching posts into thread ids: a reply (父id above 0) contributes its
				// parent id, and a top-level post contributes its own. Rows (12, 0) and (15, 12)
				// give "12,12", and the duplicate does no harm inside the IN list. @kw is added in
				// every case, even though the 精华 query text does not use it.
				Cmd.CommandText="select id,父id from DTable_BBS where 删除=0 and 栏目=" + DTable_b + " and (" + wherein + ")";
				Cmd.Parameters.Add(new SqlParameter("@kw", "%" + keyword + "%"));
				wherein="";
				DR=Cmd.ExecuteReader();
				while(DR.Read())
				{
					string Pid=DR.GetValue(0).ToString();
					string ScrID=DR.GetValue(1).ToString();
					// A NULL 父id reads as an empty string, so that post is treated as top-level.
					if(ScrID!=""&&int.Parse(ScrID)>0)
						wherein=wherein + ScrID + ",";
					else 
						wherein=wherein + Pid + ",";
				}
				DR.Close();
				// The trailing comma is trimmed; when nothing matched, the fallback below keeps
				// the IN clause valid.
				if(wherein.Length>0)
					wherein=wherein.Substring(0,wherein.Length-1);
				else
					wherein="0";	//没有找到时列表为空
			}
			Cmd.Dispose();
			Conn.Close();
			Conn.Dispose();

			DTable1.TableName="DTable_bbs";
			DTable1.ConnStr=sharecode.ConnStr;
			// Both queries list only top-level, undeleted threads of this board: pinned (置顶)
			// first, then by 排序 and id descending. The filtered query adds a.id in(...). [回复/人气]
			// joins the reply count and 点击率, for example "3/57". 内容 is cut to 200 characters, with
			// angle brackets swapped for full-width ones and single quotes removed.
			if(wherein!="")
				DTable1.List_SQL = "select a.id,a.主题 as [主 题(点击+可展开贴子列表)],a.发布人 as 作者,cast((select count(*) from DTable_BBS b where b.父id= a.id ) as nvarchar(20)) + '/' + cast(a.点击率 as nvarchar(20)) as [回复/人气],(select top 1 convert(nvarchar(30),发布时间,120) + '|' + 发布人 from DTable_BBS b where b.删除=0 and b.父id=a.id or b.id=a.id order by b.id desc) as [最后更新|回复人],replace(replace(replace(cast(内容 as nvarchar(200)),'<','〈'),'>','〉'),'''','') as 内容,置顶  from DTable_BBS a where (父id=0 or 父id is null) and 栏目=" + DTable_b + " and 删除=0 and a.id in(" + wherein + ") order by 置顶 desc,排序 desc, id desc";
			else
				DTable1.List_SQL = "select a.id,a.主题 as [主 题(点击+可展开贴子列表)],a.发布人 as 作者,cast((select count(*) from DTable_BBS b where b.删除=0 and  b.父id= a.id ) as nvarchar(20)) + '/' + cast(a.点击率 as nvarchar(20)) as [回复/人气],(select top 1 convert(nvarchar(30),发布时间,120) + ' | ' + 发布人 from DTable_BBS b where b.删除=0 and  b.父id=a.id or b.id=a.id order by b.id desc) as [最后更新|回复人],replace(replace(replace(cast(内容 as nvarchar(200)),'<','〈'),'>','〉'),'''','') as 内容,置顶  from DTable_BBS a where (父id=0 or 父id is null) and 栏目=" + DTable_b + " and 删除=0 order by 置顶 desc,排序 desc, id desc";

		    DTable1.Page_Pos=1;
							DTable1.List_NumCol="condition||6|true@@boolean|=|<img src=img_bbsset/istop.gif>|<img src=img_bbsset/folder.gif>||";
			DTable1.List_FieldFormat = "5||hiddenfield|||||^1||text|100|5|||^6||hiddenfield||||||^2|align=center||||||^3|align=center||||||";
			DTable1.List_Sty_Title = "align=center style='color:#FFFFFF;background-image:url(img_bbs/bg1.gif)'";
			DTable1.List_Sty_Table = " width='100%' border=\"1\" cellpadding=\"3\" cellspacing='0' bordercolor='#111111' bordercolorlight='#666688' bordercolordark='#666688' style='border-collapse: collapse' align='center'";
		    DTable1.List_Child = "select id,主题,发布人 as 回复人,发布时间,父id from DTable_BBS where 父id |||";
		    // show.aspx reads this keyword value to highlight matches; it arrives there still
		    // HTML-encoded, then URL-encoded.
		    DTable1.List_mf_url = "show.aspx?keyword=" + this.Page.Server.UrlEncode(keyword) + "&addnew=true&r";
			DTable1.Show_Enable=false;
			Page.Response.Cookies[sharecode.strFromUrlSName].Value=Page.Request.Url.AbsoluteUri.ToString();
			Page.Response.Cookies[sharecode.strFromUrlSName].Expires=System.DateTime.Now.AddMinutes(20);
			
		}


		#region Web Form 设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
