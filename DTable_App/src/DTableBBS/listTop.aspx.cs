/*
 * Builds a forum's newest-first post list. Page_Load points the DTable1 grid at DTable_BBS through
 * the shared connection string, turns the query-string keyword and search mode into an optional
 * where clause, then sets the list SQL and display options for the grid to render.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using dtable;

namespace DTable_App.DTableBBS
{
	public class listTop : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected dtable.dTable DTable1;
		protected System.Web.UI.WebControls.Label L_user;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
         
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.TableName="DTable_BBS";

			L_bbsname.Text=sharecode.strBBSName; 

			string keyword = sharecode.GetQueryStringValue("DTable_BBS_kw");
			string Se = sharecode.GetQueryStringValue("DTable_BBS_Se");
			string wherein="";
            keyword = this.Page.Server.HtmlEncode(keyword);
			// Doubles single quotes so that a quote typed into the search stays inside the SQL
			// string literal.
			keyword = keyword.Replace("'", "''");
			// An empty keyword, or a Se value other than the four listed, leaves wherein empty, so
			// the full unfiltered list is shown. 模糊 matches the keyword against all three fields
			// with OR.
			if(keyword!="")
			{
				if(Se=="主题")
					wherein="a.主题 like '%" + keyword + "%'"; 
				else if(Se=="作者")
					wherein="a.发布人 like '%" + keyword + "%'";
				else if(Se=="内容")
					wherein="a.内容 like '%" + keyword + "%'";
				else if(Se=="模糊")
					wherein="a.主题 like '%" + keyword + "%' or a.发布人 like '%" + keyword + "%' or a.内容 like '%" + keyword + "%'";
			}
			// 链接id gives a top-level post (父id 0) its own id and a reply its parent's, so id 15
			// with 父id 4 yields 4. 内容 is cut to 200 characters, with angle brackets swapped for
			// full-width ones and quotes removed.
			if(wherein!="")
				DTable1.List_SQL="select a.id,a.发布时间,b.栏目名称,a.主题,a.发布人,a.点击率 as 点击,case 父id when 0 then a.id else a.父id end as 链接id,a.栏目,a.置顶,replace(replace(replace(cast(内容 as nvarchar(200)),'<','〈'),'>','〉'),'''','') as 内容 from DTable_BBS a inner join DTable_BBS_Board b on a.栏目=b.id where " + wherein + " order by a.发布时间 desc";
			else 
				DTable1.List_SQL="select a.id,a.发布时间,b.栏目名称,a.主题,a.发布人,a.点击率 as 点击,case 父id when 0 then a.id else a.父id end as 链接id,a.栏目,a.置顶,replace(replace(replace(cast(内容 as nvarchar(200)),'<','〈'),'>','〉'),'''','') as 内容 from DTable_BBS a inner join DTable_BBS_Board b on a.栏目=b.id order by a.发布时间 desc";

			DTable1.Show_Enable=false;
				DTable1.List_FieldFormat="2|align=center|linkfield|list.aspx?DTable_b=|7||进入该栏目|^3||linkfield|show.aspx?addnew=true&rMviewid=|6||察看该帖|^4|align=center|linkfield|showuser.aspx?username=|4||察看该用户信息|^6||hiddenfield|||||^7||hiddenfield|||||^8||hiddenfield|||||^9||hiddenfield|||||^1|align=center|text|100|9|||^5|align=center||||||";
			DTable1.Page_Pos=1;
				// Tests select column 8, 置顶, as a boolean to choose between the istop image and
				// the folder image.
				DTable1.List_NumCol="condition||8|true@@boolean|=|<img src=img_bbsset/istop.gif>|<img src=img_bbsset/folder.gif>||";
				DTable1.List_Sty_Title = "align=center style='color:#FFFFFF;background-image:url(img_bbs/bg1.gif)'";
			DTable1.List_Sty_Table = " width='100%' border=\"1\" cellpadding=\"3\" cellspacing='0' bordercolor='#111111' bordercolorlight='#666688' bordercolordark='#666688' style='border-collapse: collapse' align='center'";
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
