/*
 * Handles one photo-album action chosen by the type query value, for the user named in user; lb
 * carries the album id and pname the album name. A login and a user value are required first. When
 * lb is not numeric and the action is not album creation, the album id is looked up from owner and
 * name. Album and photo add and edit actions only set up DTable1 as a form, while the two delete
 * actions work directly on files and tables and then end the response. IsInFolder keeps every file
 * path built from query values inside img_user.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DTable_App.DTablePhoto
{
	/// <summary>
	/// 添加相册的类
	/// </summary>
	public class PhotoAdd : System.Web.UI.Page
	{
	
		protected System.Web.UI.WebControls.Label L_bbsname;
		protected System.Web.UI.WebControls.Label L_loginInfo;
		protected System.Web.UI.WebControls.Label MemberCountLabel;
		protected System.Web.UI.WebControls.Label L_lastuser;
		protected System.Web.UI.WebControls.Label L_today;
		protected System.Web.UI.WebControls.Label TopicCountLabel;
		protected System.Web.UI.WebControls.Label L_yesday;
		protected System.Web.UI.WebControls.Label PostCountLabel;
		protected System.Web.UI.WebControls.Label L_user;
		protected System.Web.UI.WebControls.Label UserNameLabel;
		protected dtable.dTable DTable1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			DTable1.ConnStr=sharecode.ConnStr;
			DTable1.TableName="DTable_Photo";
			string user=sharecode.GetQueryStringValue("user");
			string LoginUser=sharecode.GetSessionValue(sharecode.strUserSName);
			string pid=sharecode.GetQueryStringValue("lb");
			// type selects the action: xc, upxc, delete, del, tp or update. Any other value only
			// gets the common settings at the end.
			string sortbtn=sharecode.GetQueryStringValue("type");
			string pName=sharecode.GetQueryStringValue("pname");

			if (LoginUser=="")
                sharecode.OutMsgBox("请先登录后再执行",true);
			if (user=="")
                sharecode.OutMsgBox("传入的参数不足",true);
			//首先取出ID值如果要上传图片而没有传入ID值,则根据name取ID
			if (!sharecode.IsNumeric(pid) && sortbtn!="xc")
			{

				//此处的Name隐含着一个Name只能是同一个用户创建，因此这里的问题是如果没有唯一此值可能出错
				SqlConnection mySqlConnection1=new SqlConnection(sharecode.ConnStr);
				mySqlConnection1.Open();
				// With no matching album, pid stays non-numeric and the parameter message below is
				// shown.
				SqlCommand myCommand=new SqlCommand("select top 1 id from DTable_photo_kind where 所有人=@user and 照片类别=@pname", mySqlConnection1);
				myCommand.Parameters.AddWithValue("@user",user);
				myCommand.Parameters.AddWithValue("@pname",pName);
				SqlDataReader myReader1 = myCommand.ExecuteReader();
				if (myReader1.Read())
					pid=myReader1.GetValue(0).ToString();
				myReader1.Close();
				myCommand.Dispose();
				mySqlConnection1.Close();
				mySqlConnection1.Dispose();
				if (!sharecode.IsNumeric(pid)) sharecode.OutMsgBox("传入的参数不足",true);
			}
			//添加相册
			if (sortbtn=="xc")
			{
				this.DTable1.Edit_FieldList="id,照片类别 as 相册名称,本类说明 as 说明,公开 as 是否公开,允许用户 as 允许访问的用户,所有人";
				// Position 5 (所有人) is fixed to the logged-in user, not to the user query value, so
				// a new album belongs to whoever is logged in.
				this.DTable1.Edit_FieldFormat="1||||||例如:“我的家庭”,或者“2004年”。不要使用符号|^2||||||对相册的一些简短的描述,少于50个字|^3||boolean|是|否||如果选择是,将允许所有人访问该相册|^4||||||允许个别的用户才能访问该相册,多个用户之间用英文逗号分隔|^5||autovalue|" + LoginUser + "||||";
				DTable1.TableName="DTable_Photo_kind";
				DTable1.Edit_EnablePostAndAddNewButton=false;
				DTable1.Edit_AddFinish_Script="alert('添加相册完成！ ');window.location.replace('list.aspx?user="+ this.Page.Server.UrlEncode(user) + "');";
				L_user.Text=HttpUtility.HtmlEncode(user) + "添加相册";
				DTable1.Edit_EnableAdd=true;
			}
			//修改相册
			else if (sortbtn=="upxc")
			{
				this.DTable1.Edit_FieldList="id,照片类别 as 相册名称,本类说明 as 说明,公开 as 是否公开,允许用户 as 允许访问的用户,所有人";
				this.DTable1.Edit_FieldFormat="1||||||例如:“我的家庭”,或者“2004年”。不要使用符号|^2||||||对相册的一些简短的描述,少于50个字|^3||boolean|是|否||如果选择是,将允许所有人访问该相册|^4||||||允许个别的用户才能访问该相册,多个用户之间用英文逗号分隔|^5||autovalue|" + LoginUser + "||||";
				DTable1.TableName="DTable_Photo_kind";
				DTable1.Edit_EnablePostAndAddNewButton=false;
				DTable1.Edit_EnableEdt=true;
				DTable1.Edit_EnableAdd=false;
				//只有相册的所有人才可以更新相册
				DTable1.Edit_Restriction=" 所有人='" + LoginUser.Replace("'","''") +"'";
				DTable1.Edit_UpdateFinish_Script="alert('更新相册完成！ ');window.location.replace('Imglist.aspx?user="+ this.Page.Server.UrlEncode(user) + "&Pid=" + this.Page.Server.UrlEncode(pid) + "&PName=" + this.Page.Server.UrlEncode(pName) + "');";
				L_user.Text=HttpUtility.HtmlEncode(user) + "更新相册";
			}
			//删除相册
			else if (sortbtn=="delete")
			{
				string delxc=sharecode.GetQueryStringValue("delxc");
				if (!sharecode.IsNumeric(delxc))
					sharecode.OutMsgBox("传入的参数不足，删除相册失败",true);
				//删除操作
				SqlConnection myDataConn=new SqlConnection(sharecode.ConnStr);
				// Only photos in album delxc posted by the logged-in user are read, and their
				// files are looked up in that user's folder.
				SqlCommand myCommand=new SqlCommand("select 照片地址 from DTable_Photo where 类别=@pid and 发布人 =@user",myDataConn);
				myCommand.Parameters.AddWithValue("@pid",delxc);
				myCommand.Parameters.AddWithValue("@user",LoginUser);
				myDataConn.Open();
				string msg="";
				SqlDataReader myReader=myCommand.ExecuteReader();
				while (myReader.Read())
				{
					string filename="";
					try
					{
						filename=myReader.GetValue(0).ToString();
						// Each photo has a main file and a same-named thumbnail under mini. A
						// failure is recorded in msg and the loop goes on, so msg holds only the
						// latest file error.
						System.IO.File.Delete(this.Page.Server.MapPath("img_user/" + LoginUser + "/" + filename));//删除文件
						//文件同时生成的缩略图也删除
						System.IO.File.Delete(this.Page.Server.MapPath("img_user/" + LoginUser + "/mini/" + filename));//删除文件
					}
					catch (Exception ex)
					{
						msg=ex.Message.ToString();
					}
				}
				myReader.Close();
				//删除相册中的图片记录和相册
				myCommand.CommandText="delete from DTable_Photo where 类别=@pid and 发布人=@user";
				try
				{
					myCommand.ExecuteNonQuery();
					myCommand.CommandText="delete from DTable_Photo_Kind where id=@pid and 所有人=@user";
					myCommand.ExecuteNonQuery();
				}
				catch(Exception ex)
				{
					msg=msg + "<br>" + ex.Message.ToString();
				}
				myCommand.Dispose();
				myDataConn.Close();
				myDataConn.Dispose();
				// Quotes and newlines are stripped from the error text so it cannot break out of
				// the single-quoted alert string.
				if (msg!="")
					this.Page.Response.Write("<script language=javascript>alert('相册删除时发生了错误:" + msg.Replace("'","").Replace("\n","").Replace("\"","") + "');window.open('list.aspx?user=" + this.Page.Server.UrlEncode(user) + "','_self','');</script>");
				else
					this.Page.Response.Write("<script language=javascript>alert('相册删除完成!');window.open('list.aspx?user=" + this.Page.Server.UrlEncode(user) + "','_self','');</script>");
				// Ending the response stops the rest of Page_Load, including the DTable1 setup at
				// the bottom.
				this.Page.Response.End();
			}
			//删除图片
			else if (sortbtn=="del")
			{
				string filename="";
				string filename2="";
				string delid=sharecode.GetQueryStringValue("delid");
				if (LoginUser=="" || delid=="") sharecode.OutMsgBox("传入的参数不足，删除图片失败",true);
				// Rejects a user value that would resolve outside img_user, e.g. one containing
				// ../ segments.
				if (!IsInFolder("img_user/", "img_user/" + user + "/")) sharecode.OutMsgBox("传入的参数不足，删除图片失败",true);
				//删除操作
				SqlConnection myDataConn=new SqlConnection(sharecode.ConnStr);
				myDataConn.Open();
				//只能删除自己的
				SqlCommand myCommand=new SqlCommand("select top 1 照片地址 from DTable_Photo where id=@delid and 类别=@pid and 发布人=@user",myDataConn);
				myCommand.Parameters.AddWithValue("@delid",delid);
				myCommand.Parameters.AddWithValue("@pid",pid);
				myCommand.Parameters.AddWithValue("@user",LoginUser);
				SqlDataReader myReader=myCommand.ExecuteReader();
				if (myReader.Read())
				{
					filename2=myReader.GetValue(0).ToString();
					// filename2 keeps the bare stored name for the thumbnail path, while filename
					// becomes the full relative path.
					filename=filename2;
				}
				else
				{
					myReader.Close();
					myCommand.Dispose();
					myDataConn.Close();
					myDataConn.Dispose();
					sharecode.OutMsgBox("没有找到要删除的记录",true);
				}
				myReader.Close();
				filename="img_user/" + user + "/" + filename;
				// The stored name is checked too: both composed paths must still resolve inside
				// img_user before anything is deleted.
				if (!IsInFolder("img_user/", filename) || !IsInFolder("img_user/", "img_user/" + user + "/mini/" + filename2))
				{
					myCommand.Dispose();
					myDataConn.Close();
					myDataConn.Dispose();
					sharecode.OutMsgBox("传入的参数不足，删除图片失败",true);
				}
				string msg="";
				try
				{
					// Files are deleted before the row. If either delete throws, the row delete is
					// skipped and the error text is appended to the alert.
					System.IO.File.Delete(this.Page.Server.MapPath(filename));//删除文件
					System.IO.File.Delete(this.Page.Server.MapPath("img_user/" + user + "/mini/" + filename2));
					myCommand.CommandText="delete from DTable_Photo where id=@delid and 类别=@pid and 发布人=@user";
					myCommand.ExecuteNonQuery();
				}
				catch(Exception ex)
				{
					msg = "操作发生了一个错误：" + ex.Message.Replace("'","").Replace("\n","").Replace("\"","");
				}
				myCommand.Dispose();
				myDataConn.Close();
				myDataConn.Dispose();
				this.Page.Response.Write("<script language=javascript>alert('图片删除完成!" + msg + "');window.open('Imglist.aspx?user=" + this.Page.Server.UrlEncode(user) + "&PName=" + this.Page.Server.UrlEncode(pName) + "&Pid=" + this.Page.Server.UrlEncode(pid) + "','_parent','');</script>");
				this.Page.Response.End();
			}
			//添加图片
			else if (sortbtn=="tp")
			{
				if (!IsInFolder("img_user/", "img_user/" + user + "/")) sharecode.OutMsgBox("传入的参数不足",true);
                this.DTable1.Edit_FieldList="id,照片主题,说明,照片地址 as 上传图片,类别,本类首页显示,公开,允许用户,发布人";
				// Position 3 uploads into the owner's folder, with thumbnails in its mini
				// subfolder, matching the paths the delete branches remove. Position 4 (类别) is
				// fixed to the album id and 8 (发布人) to the login user.
				this.DTable1.Edit_FieldFormat="1||||||一个简短的说明,少于20个字|^2||||||对图片的一些简短的描述,少于500个字|^3||urlfile|img_user/" + user + "/||img_user/" + user + "/mini/|上传图片|^4||autovalue|" + pid + "||||^5||boolean|是|否||如果选择是,本图片将作为分类的封面图片|^6||boolean|是|否||如果选择是,则所有人均可察看该图片,否则只有[允许用户]才能访问|^7||||||允许个别的用户才能访问该图片,多个用户之间用英文逗号分隔|^8||autovalue|" + LoginUser + "||||";
				DTable1.TableName="DTable_Photo";
				DTable1.Edit_AddFinish_Script="alert('添加图片完成！ ');window.location.replace('Imglist.aspx?user="+ this.Page.Server.UrlEncode(user) + "&pid=" + this.Page.Server.UrlEncode(pid) + "&PName=" +this.Page.Server.UrlEncode(pName) +"');";
				DTable1.Edit_EnablePostAndAddNewButton=false;
				DTable1.Edit_EnableAdd=true;
				L_user.Text=HttpUtility.HtmlEncode(user) + "添加图片";
			}
			//修改图片
			else if (sortbtn=="update")
			{
				if (!IsInFolder("img_user/", "img_user/" + user + "/")) sharecode.OutMsgBox("传入的参数不足",true);
				this.DTable1.Edit_FieldList="id,照片主题,说明,照片地址 as 更新图片,类别,本类首页显示,公开,允许用户,发布人";
				// Unlike adding, position 4 lets the photo move to any album owned by the login
				// user, through a drop-down filled from DTable_photo_kind.
				this.DTable1.Edit_FieldFormat="1||||||一个简短的说明,少于20个字|^2||||||对图片的一些简短的描述,少于500个字|^3||urlfile|img_user/" + user + "/||img_user/" + user + "/mini/|上传图片|^4||dbselectvalue|select id,照片类别 from DTable_photo_kind where 所有人='" + LoginUser.Replace("'","''")+ "'||||^5||boolean|是|否||如果选择是,本图片将作为分类的封面图片|^6||boolean|是|否||如果选择是,则所有人均可察看该图片,否则只有[允许用户]才能访问|^7||||||允许个别的用户才能访问该图片,多个用户之间用英文逗号分隔|^8||autovalue|" + LoginUser + "||||";
				DTable1.TableName="DTable_Photo";
				//只有上传者和允许者才可以更新图片
				DTable1.Edit_Restriction=" 发布人='" + LoginUser.Replace("'","''") +"'";
				DTable1.Edit_UpdateFinish_Script="alert('更新图片完成！ ');window.location.replace('Imglist.aspx?user="+ this.Page.Server.UrlEncode(user) + "&pid=" + this.Page.Server.UrlEncode(pid) + "&PName=" + this.Page.Server.UrlEncode(pName) + "');";
				DTable1.Edit_EnableAdd=false;
				DTable1.Edit_EnableEdt=true;
				L_user.Text=HttpUtility.HtmlEncode(user) + "更新图片";
			}
	
			// These settings apply to every form action. The delete branches never get here
			// because they end the response.
			DTable1.List_SQL="select count(*) from DTable_Photo";
			DTable1.List_Enable=false;
			DTable1.Show_Enable=false;
			DTable1.List_StyNum=2;
		}

		private bool IsInFolder(string baseFolder, string path)
		{
			try
			{
				// Both paths are resolved to absolute form so ../ segments collapse. The root gets
				// a trailing separator so a sibling such as img_user2 does not count as inside
				// img_user. For example, img_user/../x/ resolves beside img_user and returns
				// false. The comparison ignores case, and any error during mapping yields false.
				string root = System.IO.Path.GetFullPath(this.Page.Server.MapPath(baseFolder)).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
				string full = System.IO.Path.GetFullPath(this.Page.Server.MapPath(path));
				return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch
			{
				return false;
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
