/*
 * Applies a moderator action to a board post picked by the query string: b is the board id, id the
 * post, op the action. Page_Load first requires a logged-in user or a super admin. For anyone but
 * a super admin, it then reads the board's moderator list and requires the user to be on it. The
 * four plain actions (pin, unpin, delete reply, delete topic) build one SQL update and switch
 * DTable1 off, and the closing block runs that update and returns to the board list. The gg, ggedt
 * and edt actions instead set up DTable1 as an add or edit form and leave it enabled.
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

namespace DTable_App.DTableBBS
{
	/// <summary>
	/// 认证回帖的类
	/// </summary>
	public class update : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_list;
		protected System.Web.UI.WebControls.Image Img_addnew;
		protected System.Web.UI.WebControls.Label L_user;
		/// <summary>
		/// Besides drawing forms, its Enabled flag is what the final block reads to decide whether
		/// a direct SQL update runs.
		/// </summary>
		protected dtable.dTable DTable1;
		protected System.Web.UI.WebControls.Label L_bbsname;

		private void Page_Load(object sender, System.EventArgs e)
		{
			L_bbsname.Text = sharecode.strBBSName;

			string strColumn=sharecode.GetQueryStringValue("b");
			string strId = sharecode.GetQueryStringValue("id");
			string op=sharecode.GetQueryStringValue("op");

			string strUser = sharecode.GetSessionValue(sharecode.strUserSName);
			string strSuperAdmin = sharecode.GetSessionValue(sharecode.strSuperAdminSName);
			if ((strUser=="") && (strSuperAdmin==""))
				sharecode.OutMsgBox("请登录后再进行管理操作",true);

			SqlConnection mySqlConnection1=new SqlConnection(sharecode.ConnStr);
			string strResult="";
		
				// Super admins skip this block entirely. Anyone else needs a board id, and without
				// one gets the no-permission message.
				if (strSuperAdmin.Length==0)
					if (strColumn!="")
					{
						//检查版主,版主或者作者可以对本帖进行操作,查看其中的版主是否有，栏目标题是什么
						SqlCommand myCommand=new SqlCommand("select id,版主,栏目名称 from DTable_BBS_Board where id=@b",mySqlConnection1);
						myCommand.Parameters.AddWithValue("@b",strColumn);
						mySqlConnection1.Open();
						SqlDataReader myReader1 = myCommand.ExecuteReader();
						string strBoardUser="";
				
						string strColumnName="";
						// A missing board row or NULL columns leave both strings empty, so the
						// moderator check below fails for any non-empty user name.
						if (myReader1.Read())
						{
							if (!myReader1.IsDBNull(1)) strBoardUser=myReader1.GetValue(1).ToString();
							if (!myReader1.IsDBNull(2)) strColumnName=myReader1.GetValue(2).ToString();
						}
						myReader1.Close();
						myCommand.Dispose();
						mySqlConnection1.Close();
						//版主和作者
						if (("," +strBoardUser + ",").IndexOf("," + strUser + ",")<0)
						{
							// Reached when the user is not in the comma-separated moderator list.
							// Wrapping both sides in commas makes only whole names match: user
							// "an" against "tom,ann" searches ",tom,ann," for ",an," and is
							// refused.
							mySqlConnection1.Dispose();
							sharecode.OutMsgBox("您没有权限进行管理",true);
						}
					}
					else
						sharecode.OutMsgBox("您没有权限进行管理",true);

			string strSql="";
			// Each op value selects either a direct update (DTable1 disabled) or a form setup
			// (DTable1 enabled). Every direct update also requires 栏目 to equal b, so a post id
			// from another board changes no row.
			if (op=="zd")
			{
				//赋值为置顶
				strSql="update DTable_BBS set 置顶=1 where id=@id and 栏目=@b";
				this.DTable1.Enabled=false;
				strResult="置顶操作";
			}
			else if (op=="unzd")
			{
				//解除置顶
				strSql="update DTable_BBS set 置顶=0 where id=@id and 栏目=@b";
				this.DTable1.Enabled=false;
				strResult="解除置顶操作";
			}
			else if (op=="del")
			{
				//删除回复,对于作者OK
				strSql="update DTable_BBS set 删除=1 where id=@id and 栏目=@b";
				this.DTable1.Enabled=false;
				strResult="删除回复操作";
			}
			else if (op=="delete")
			{
				//删除主题,包括回复也删除
				strSql="update DTable_BBS set 删除=1 where (id=@id or 父id=@id) and 栏目=@b";
				this.DTable1.Enabled=false;
				strResult="删除帖子操作";
			}
			else if (op=="gg")
			{
								
				//发布公告
				this.DTable1.Enabled=true;
				this.DTable1.ConnStr=sharecode.ConnStr;
				this.DTable1.TableName="DTable_BBS_info";
				this.DTable1.List_Enable=false;
				this.DTable1.Show_Enable=false;
				this.DTable1.List_SQL="select count(*) from DTable_BBS_info";
				this.DTable1.Edit_EnableAdd=true;
				this.DTable1.Edit_FieldList="id,广播主题 as 主题,开始时间,结束时间,广播内容 as 内容,发布人,所属栏目";
				// Entries are split by ^ and fields by |, and the leading number matches the
				// zero-based position in Edit_FieldList. So 2 and 3 prefill 开始时间 with now and 结束时间
				// with now plus 30 days, and 5 and 6 fix 发布人 to the current user and 所属栏目 to the
				// board id.
				this.DTable1.Edit_FieldFormat="2||defaultvalue|" + System.DateTime.Now.ToString() + "||||^3||defaultvalue|" + System.DateTime.Now.AddDays(30) + "||||^4||htmledit|../img_up||||^5||autovalue|" + strUser+ "||||^6||autovalue|" + strColumn + "||||";
				this.DTable1.List_Sty_Table="width=\"100%\" height=\"28\" border=\"1\" align=\"center\" cellPadding=\"3\" cellSpacing=\"0\" borderColor=\"#111111\" borderColorLight=\"#666688\" borderColorDark=\"#666688\" style=\"BORDER-COLLAPSE: collapse\"";
				this.DTable1.List_Sty_Row2="bgcolor=\"#eef3f9\"";
				this.DTable1.List_Sty_Row1="";

				this.DTable1.Edit_AddFinish_Script="alert('发布公告成功!');window.open('list.aspx?DTable_b=" + HttpUtility.UrlEncode(strColumn) + "','_self','');";

				L_list.Text="发布公告";
				DTable1.Edit_EnablePostAndAddNewButton=false;

			}
			else if (op=="ggedt")
			{
								
				//更新公告
				this.DTable1.Enabled=true;
				this.DTable1.ConnStr=sharecode.ConnStr;
				this.DTable1.TableName="DTable_BBS_info";
				this.DTable1.List_Enable=false;
				this.DTable1.Show_Enable=false;
				this.DTable1.List_SQL="select count(*) from DTable_BBS_info";
				this.DTable1.Edit_EnableEdt=true;
				// 发布人 and 所属栏目 are left out of the field list, so this edit form covers only
				// title, times and content; position 4 (内容) gets the HTML editor.
				this.DTable1.Edit_FieldList="id,广播主题 as 主题,开始时间,结束时间,广播内容 as 内容";
				this.DTable1.Edit_FieldFormat="4||htmledit|../img_up||||";
				this.DTable1.List_Sty_Table="width=\"100%\" height=\"28\" border=\"1\" align=\"center\" cellPadding=\"3\" cellSpacing=\"0\" borderColor=\"#111111\" borderColorLight=\"#666688\" borderColorDark=\"#666688\" style=\"BORDER-COLLAPSE: collapse\"";
				this.DTable1.List_Sty_Row2="bgcolor=\"#eef3f9\"";
				this.DTable1.List_Sty_Row1="";
				this.DTable1.Edit_UpdateFinish_Script="alert('更新公告成功!');window.open('list.aspx?DTable_b=" + HttpUtility.UrlEncode(strColumn) + "','_self','');";

				L_list.Text="更新公告";
				DTable1.Edit_EnablePostAndAddNewButton=false;
			}
			else if (op=="edt")
			{
				this.DTable1.Enabled=true;

				this.DTable1.ConnStr=sharecode.ConnStr;
                
				this.DTable1.TableName="DTable_BBS";
				this.DTable1.List_SQL="select count(*) from DTableBBS";
				this.DTable1.List_Enable=false;
				this.DTable1.Show_Enable=false;
				this.DTable1.Edit_EnableEdt=true;
				this.DTable1.Edit_FieldList="id,内容";
				this.DTable1.Edit_FieldFormat="1||htmledit|../img_up||||";
				this.DTable1.List_Sty_Table="width=\"100%\" height=\"28\" border=\"1\" align=\"center\" cellPadding=\"3\" cellSpacing=\"0\" borderColor=\"#111111\" borderColorLight=\"#666688\" borderColorDark=\"#666688\" style=\"BORDER-COLLAPSE: collapse\"";
				this.DTable1.List_Sty_Row2="bgcolor=\"#eef3f9\"";
				this.DTable1.List_Sty_Row1="";
				// After editing a post the user returns to show.aspx for that post id rather than
				// to the board list.
				this.DTable1.Edit_UpdateFinish_Script="alert('更新帖子成功!');window.open('show.aspx?addnew=true&rMviewid=" + HttpUtility.UrlEncode(strId) + "','_self','');";
				
				L_list.Text="更新帖子";
				
			}
			
			//执行
			if (this.DTable1.Enabled == false)
			{
				// Runs only for the four direct-update ops; both parameters are bound as the raw
				// query-string text.
				mySqlConnection1.Open();
				SqlCommand mySqlCommand=new SqlCommand(strSql,mySqlConnection1);
				mySqlCommand.Parameters.AddWithValue("@id",strId);
				mySqlCommand.Parameters.AddWithValue("@b",strColumn);
				try
				{
					mySqlCommand.ExecuteNonQuery();
				}
				catch
				{
					// On failure the message names the action held in strResult, e.g. 执行置顶操作失败.
					mySqlCommand.Dispose();
                    mySqlConnection1.Close();
                    mySqlConnection1.Dispose();
                    sharecode.OutMsgBox("执行" + strResult + "失败",true);
				}
				
				mySqlCommand.Dispose();
				mySqlConnection1.Close();
				mySqlConnection1.Dispose();
                // On success the alert shows strResult followed by 成功, and the page goes back to
                // list.aspx for the same board.
                this.Page.Response.Write("<script language=javascript>alert('" + strResult  + "成功!');window.open('list.aspx?DTable_b=" + HttpUtility.UrlEncode(strColumn)  + "','_self','');</script>");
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
