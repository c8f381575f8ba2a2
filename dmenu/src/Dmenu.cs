/*
 * Renders a database-driven tree menu as HTML plus client script, loading one level at a time. On
 * a normal request, Render reads the rows whose parent value is the smallest in the table. It
 * writes each row as a small table with a hidden child row, then emits the script that toggles
 * those rows. Clicking an expandable item points a hidden iframe back at the same page with
 * parentid and parentdi. That request renders only the children, writes a script that injects them
 * into the parent's placeholder cell, and ends the response. Every query is built by concatenating
 * the table and column names held in the properties.
 */
namespace dmenu
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// The toolbox markup registers the control as a dmenu element with runat=server, and Text is
	/// named as the default property for the designer.
	/// </summary>
	[
	DefaultProperty("Text"),
	ToolboxData("<{0}:dmenu runat=server></{0}:dmenu>")
	]
	public class Dmenu : System.Web.UI.WebControls.WebControl
	{
		private string DataconnectString="data source=localhost;integrated security=sspi;initial catalog=myweb";
		private string TableName="menu_tb";
		private string IdFieldName="menu_id";
		private string TitleFieldName="menu_name";
		private string ParentFieldName="parent_id";
		private string DescriptionFieldName="menu_description";
		private string UrlFieldName="url_add";
		/// <summary>
		/// Attributes spliced into every item's TABLE tag; they use single quotes because the
		/// markup is later embedded in a double-quoted script string.
		/// </summary>
		private string TableStyle="style='WORD-BREAK: break-all' cellSpacing='0' cellPadding='0' width='100%' border='0'";
		private string TrStyle="align=center";
		/// <summary>
		/// Text shown inside a collapsed child row until the iframe request replaces that cell's
		/// contents.
		/// </summary>
		private string stropentext="正在读取子菜单...";
		/// <summary>
		/// Repeated once per menu level to indent child items.
		/// </summary>
		private string strplaceholder="&nbsp;&nbsp;";
		/// <summary>
		/// Inline style for the waiting DIV; like TableStyle it has no property, so it only changes
		/// here.
		/// </summary>
		private string stropenstyle="style='BORDER-RIGHT: black 1px solid; PADDING-RIGHT: 2px; BORDER-TOP: black 1px solid; PADDING-LEFT: 2px; PADDING-BOTTOM: 2px; MARGIN-LEFT: 18px; BORDER-LEFT: black 1px solid; WIDTH: 100%; COLOR: black; PADDING-TOP: 2px; BORDER-BOTTOM: black 1px solid; BACKGROUND-COLOR: lightyellow'";		
		private string stropenimg="images/follow.gif";
		private string strcloseimg="images/nofollow.gif";
		private string strurltarget="mainFrame";
		private string strmouseoverbgcolor="#CCCCCC";
		/// <summary>
		/// When true, any ShowCreateTable query value makes Render print the table definition
		/// instead of the menu.
		/// </summary>
		private bool EnableCreateDataTable=true;

		/// <summary>
		/// Extra SQL condition, appended verbatim after " and " in the query for the displayed
		/// level.
		/// </summary>
		private string _List_restriction="";
		/// <summary>
		/// Both image column names must be non-empty for the query to fetch per-item image columns;
		/// clearing either one makes every item use Sty_OpenImg and Sty_CloseImg.
		/// </summary>
		private string _List_OpenedImgFieldName="menu_openimg";//进一步展开时的图片
		private string _List_ClosedImgFieldName="menu_closeimg";//不能进一步展开时的图片
		private bool _EnableShowNo=false;

		[Category("Data")]
		[Bindable(true)]
		[Description("菜单项关闭时的图标字段名")]
		public string List_ClosedImgFieldName
		{
			get
			{
				return _List_ClosedImgFieldName;
			}
			set
			{
				_List_ClosedImgFieldName=value;
			}
		}
		[Bindable(true)]
		[Category("Data")]
		[Description("菜单项打开时的图标字段名")]
		public string List_OpenedImgFieldName
		{
			get
			{
				return _List_OpenedImgFieldName;
			}
			set
			{
				_List_OpenedImgFieldName=value;
			}
		}

		[Category("其它设置")]
		[Bindable(true)]
		[Description("是否显示序号，默认为否")]
		public bool EnableShowNo
		{
			get
			{
				return _EnableShowNo;
			}
			set
			{
				_EnableShowNo=value;
			}
		}


		[Description("读取菜单项的约束关系。我们人为的给数据表增加了一个字段用以存储某项所需的权限，那么就在本属性指定该列的约束。如：权限 like '%添加记录%' ，那么列出的菜单的所有项的权限字段都将包含'添加记录'这几个关键字。")]
		[Category("Data")]
		[Bindable(true)]
		public string List_restriction
		{
			get
			{
				return _List_restriction;
			}
			set
			{
				_List_restriction=value;
			}
		}


		[Description("显示本菜单所需数据库的表设置信息。如果本属性设置为true，您可以通过?ShowCreateTable=true来后去数据表的信息。")]
		[Bindable(true)]
		[Category("其它设置")]
		public bool Other_EnableCreateDataTable
		{
			get
			{
				return this.EnableCreateDataTable;
			}
			set
			{
				this.EnableCreateDataTable=value;
			}
		}


		[Description("设置鼠标移动时的背景颜色")]
		[Category("样式设置")]
		[Bindable(true)]
		public string Sty_MouseoverBgcolor
		{
			get
			{
				return this.strmouseoverbgcolor;
			}
			set
			{
				this.strmouseoverbgcolor=value;
			}
		}

		[Description("设置菜单链接目标，如：_blank，当然也可以是一个窗口的名称")]
		[Bindable(true)]
		[Category("样式设置")]
		public string Sty_UrlTarget
		{
			get
			{
				return this.strurltarget;
			}
			set
			{
				this.strurltarget=value;
			}
		}

		[Bindable(true)]
		[Description("设置无法展开的菜单的图片文件链接地址")]
		[Category("样式设置")]
		public string Sty_CloseImg
		{
			get
			{
				return this.strcloseimg;
			}
			set
			{
				this.strcloseimg=value;
			}
		}
		
		[Bindable(true)]
		[Description("设置需要展开的菜单的图片文件链接地址")]
		[Category("样式设置")]
		public string Sty_OpenImg
		{
			get
			{
				return this.stropenimg;
			}
			set
			{
				this.stropenimg=value;
			}
		}


		[Bindable(true)]
		[Description("设置子菜单前导空格的符号。默认为&nbsp;您也可以使用图片来设置前导空格")]
		[Category("样式设置")]
		public string Sty_placeholder
		{
			get
			{
				return this.strplaceholder;
			}
			set
			{
				this.strplaceholder=value;
			}
		}

		[Category("其它设置")]
		[Bindable(true)]
		[Description("设置展开菜单时，将要显示的等待信息")]
		public string Other_OpenText
		{
			get
			{
				return this.stropentext;
			}
			set
			{
				this.stropentext=value;
			}
		}


		[Bindable(true)]
		[Category("样式设置")]
		[Description("行样式设置，例如：class=tyclass 或者： align=center 。注意：本属性不接受双引号")]
		public string Sty_TrStyle
		{
			get
			{
				return this.TrStyle;
			}
			set
			{
				this.TrStyle=value;
			}
		}


		[Category("Data")]
		[Bindable(true)]
		[Description("保存了本菜单将导航的目标链接地址的字段名")]
		public string Data_UrlFieldName
		{
			get
			{
				return this.UrlFieldName;
			}
			set
			{
				this.UrlFieldName=value;
			}
		}


		[Description("本菜单的说明文字")]
		[Category("Data")]
		[Bindable(true)]
		public string Data_DescriptionFieldName
		{
			get
			{
				return this.DescriptionFieldName;
			}
			set
			{
				this.DescriptionFieldName=value;
			}
		}


		[Description("记录本菜单的父菜单的字段名")]
		[Category("Data")]
		[Bindable(true)]
		public string Data_ParentFieldName
		{
			get
			{
				return this.ParentFieldName;
			}
			set
			{
				this.ParentFieldName=value;
			}
		}


		[Description("菜单名称字段名")]
		[Bindable(true)]
		[Category("Data")]
		public string Data_TitleFieldName
		{
			get
			{
				return this.TitleFieldName;
			}
			set
			{
				this.TitleFieldName=value;
			}
		}


		[Description("自动增长的字段名")]
		[Category("Data")]
		[Bindable(true)]
		public string Data_IdFieldName
		{
			get
			{
				return this.IdFieldName;
			}
			set
			{
				this.IdFieldName=value;
			}
		}


		[Category("Data")]
		[Bindable(true)]
		[Description("表名")]
		public string Data_TableName
		{
			get
			{
				return this.TableName;
			}
			set
			{
				this.TableName=value;
			}
		}


		[Bindable(true)]
		[Category("Data")]
		[Description("数据库联接字符串")]
		public string Data_DataconnectString
		{
			get
			{
				return this.DataconnectString;
			}
			set
			{
				this.DataconnectString=value;
			}
		}


		//以下为本菜单的主要处理程序
		/// <summary>
		/// 输出空间内容到客户端
		/// </summary>
		/// <param name="output">指向生成页面文档是HTML编写器</param>
		protected override void Render(HtmlTextWriter output)
		{
			////////////////////读取数据库中的菜单并将，将菜单代码附加到 eleMenuChild 字符中////////////////////////////		
			///////////////////输出表的定义信息方便开发"///////////////////////////////////////
			if (this.EnableCreateDataTable)
			{
				// Any value triggers this, including "false", because only presence is checked.
				if (Page.Request.QueryString["ShowCreateTable"]!=null)
				{
					// The definition is fixed text with the default names; it does not follow the
					// Data_ properties.
					output.Write("CREATE TABLE [menu_tb] (<br>");
					output.Write("[menu_id] [int] IDENTITY (1, 1) NOT NULL ,<br>");
					output.Write("[menu_name] [nvarchar] (50) COLLATE Chinese_PRC_CI_AS NOT NULL ,<br>");
					output.Write("[parent_id] [int] NOT NULL CONSTRAINT [DF_bm_tb_上级部门] DEFAULT (0),<br>");
					output.Write("[menu_description] [nvarchar] (50) COLLATE Chinese_PRC_CI_AS NULL ,<br>");
					output.Write("[url_add] [nvarchar] (50) COLLATE Chinese_PRC_CI_AS NULL ,<br>");
					output.Write("CONSTRAINT [PK_bm_tb] PRIMARY KEY  CLUSTERED<br>");
					output.Write("(<br>");
					output.Write("[menu_id]<br>");
					output.Write(")  ON [PRIMARY]<br>");
					output.Write(") ON [PRIMARY]<br>");
					output.Write("GO<br>");
					output.Write("<table width=428 border=1 > <tr bgcolor=#FF9900> <td colspan=3 align=center>表名：menu_tb</td> </tr> <tr bgcolor=#FFE9D2> <td width=28%>字段</td> <td width=24%>类型</td> <td width=33%>描述</td> </tr> <tr bgcolor=#FFE9D2> <td>menu_id</td> <td>自增长int</td> <td>ID字段</td> </tr> <tr bgcolor=#FFE9D2> <td>menu_name</td> <td>nvarchar(50)</td> <td>菜单名称</td> </tr> <tr bgcolor=#FFE9D2> <td>parent_id</td> <td>int</td> <td>父id(对应menu_id)</td> </tr> <tr bgcolor=#FFE9D2> <td>menu_description</td> <td>nvarchar(50)</td> <td>本菜单的描述</td> </tr> <tr bgcolor=#FFE9D2> <td>url_add</td> <td>nvarchar(50)</td> <td>链接地址</td> </tr></table>");
					// Response.End stops the page after the definition, so no menu is rendered.
					Page.Response.End();
				}
			}



			///////////////////main//////////////////////////////////////
			string s_id="";
			string s_title="";
			string s_eqid="";
			string s_des="";
			
			// Accumulates the HTML for every item at this level; it is either injected into the
			// parent's cell or written after the top-level script.
			string eleMenuChild="";
			// Collects per-item JavaScript variables openimg{id} and closeimg{id}, so the client
			// toggle can look up each item's own images by id.
			string strdmenujslastart="";
			string s_url="";
			// True only on iframe requests for a child level.
			bool Enablepid=false;
			// Starts at -1 so that without parentdi the top level ends at 0 and gets no
			// indentation.
			int menulevel=-1;
			string strPlaceHolderTable="";


			// Without parentid, the top level is every row whose parent value equals the smallest
			// one in the table, e.g. all rows with parent 0 when 0 is the minimum.
			string parent_id="(select min("+ParentFieldName+") from "+TableName+")";
			if (Page.Request.QueryString["parentid"]!=null)
			{
				// The round trip through Convert.ToInt32 means only an integer reaches the SQL
				// text; a non-numeric value throws here.
				parent_id=Convert.ToInt32(Page.Request.QueryString["parentid"].ToString()).ToString();
				Enablepid=true;
			}
			if (Page.Request.QueryString["parentdi"]!=null)
				menulevel=Convert.ToInt32(Page.Request.QueryString["parentdi"].ToString());
			menulevel=menulevel+1;

			// One connection serves both queries and is closed after the item loop.
			SqlConnection myConnection=new SqlConnection(DataconnectString);
			myConnection.Open();

			string SQLstr="";
			// Selecting seven columns here is what the loop later detects with Columns.Count==7 to
			// read image columns 5 and 6.
			if ((this._List_OpenedImgFieldName!="")&&(this._List_ClosedImgFieldName!=""))
				SQLstr="select "+IdFieldName+","+TitleFieldName+","+ParentFieldName+","+DescriptionFieldName+","+UrlFieldName+","+_List_OpenedImgFieldName+","+_List_ClosedImgFieldName+" from "+TableName+" where "+ParentFieldName+"="+parent_id+"";
			else
				SQLstr="select "+IdFieldName+","+TitleFieldName+","+ParentFieldName+","+DescriptionFieldName+","+UrlFieldName+" from "+TableName+" where "+ParentFieldName+"="+parent_id+"";


			
			// The restriction filters only the displayed level; the child lookup below reads all
			// rows, so whether an item counts as expandable does not depend on it.
			if (this._List_restriction!="") SQLstr=SQLstr+" and "+this._List_restriction;
			
			SqlDataAdapter myCommand=new SqlDataAdapter(SQLstr,myConnection);
			DataSet myDataset=new DataSet();
			myCommand.Fill(myDataset,"dset");
			DataTable MenuTable=myDataset.Tables["dset"];
			myDataset.Dispose();
			myCommand.Dispose();



			///////////////////////////////////////////////////////
			SQLstr="select "+IdFieldName+","+TitleFieldName+","+ParentFieldName+","+DescriptionFieldName+","+UrlFieldName+" from "+TableName+"";
			// Loads every row once so that each item's child count is taken in memory rather than
			// by one query per item.
			myCommand=new SqlDataAdapter(SQLstr,myConnection);
			myDataset=new DataSet();
			myCommand.Fill(myDataset,"dset");
			DataTable ChildTable=myDataset.Tables["dset"];
			myCommand.Dispose();
			myDataset.Dispose();

			//菜单的层数不会超过菜单项的总数
			if (menulevel>ChildTable.Rows.Count)
				menulevel=ChildTable.Rows.Count;
			if (menulevel>0)
			{
				// Builds the indentation, e.g. level 2 with the default placeholder gives four
				// non-breaking spaces.
				for (int i = 0; i < menulevel; i++)
					strPlaceHolderTable+=this.strplaceholder;
			}
			// Each item becomes its own TABLE: a visible row with icon and title, then a hidden
			// row whose cell dmenufollowTd{id} later receives the children.
			for (int i=0;i<MenuTable.Rows.Count;i++)
			{
				string stritemopenimg=this.stropenimg;
				string stritemcloseimg=this.strcloseimg;
				// Columns are read by position in select order: 0 id, 1 title, 2 parent, 3
				// description, 4 url, 5 and 6 images; a null image value falls back to the
				// control-wide image.
				if (MenuTable.Columns.Count==7)
				{
					if (!MenuTable.Rows[i].IsNull(5)) stritemopenimg=MenuTable.Rows[i][5].ToString();
					else stritemopenimg=this.stropenimg;
					if (!MenuTable.Rows[i].IsNull(6)) stritemcloseimg=MenuTable.Rows[i][6].ToString();
					else stritemcloseimg=this.strcloseimg;
				}


				// Reset per row so a null column yields an empty string rather than the previous
				// item's value.
				s_id="";
				s_title="";
				s_eqid="";
				s_des="";
				s_url="";
				if (!MenuTable.Rows[i].IsNull(0)) s_id=MenuTable.Rows[i][0].ToString();
				if (!MenuTable.Rows[i].IsNull(1)) s_title=MenuTable.Rows[i][1].ToString();
				if (!MenuTable.Rows[i].IsNull(2)) s_eqid=MenuTable.Rows[i][2].ToString();
				if (!MenuTable.Rows[i].IsNull(3)) s_des=MenuTable.Rows[i][3].ToString();
				if (!MenuTable.Rows[i].IsNull(4)) s_url=MenuTable.Rows[i][4].ToString();

				// The filter counts this item's children across the whole table; the id must parse
				// as an integer.
				ChildTable.DefaultView.RowFilter=ParentFieldName+"="+Convert.ToInt32(s_id);

				eleMenuChild=eleMenuChild+"<TABLE "+TableStyle+"><TR "+TrStyle+"  onmouseover='Dmenu_tr_onmouseover(this)' onmouseout='Dmenu_tr_onmouseout(this)'><TD align='left' width='*'>";
				strdmenujslastart=strdmenujslastart+"var openimg"+s_id+"=\""+stritemopenimg+"\";var closeimg"+s_id+"=\""+ stritemcloseimg +"\";";
				// Only items with at least one child get the click handler and the loaded='no'
				// marker that the client script checks before fetching.
				if (ChildTable.DefaultView.Count>0)
				{
					eleMenuChild=eleMenuChild+strPlaceHolderTable+"<IMG id='dmenufollowImg"+s_id+"' style='CURSOR: hand' onclick='dmenuloadThreadFollow("+s_id+","+menulevel+")' src='"+ stritemopenimg+"' loaded='no'>";						
					s_title="<span onclick='dmenuloadThreadFollow("+s_id+","+menulevel+")' loaded='no'  style='CURSOR: hand'>"+s_title+"</span>";
				}
				else
				{
					// Leaf items show the closed image and have no click handler.
					eleMenuChild=eleMenuChild+strPlaceHolderTable+"<IMG id='dmenufollowImg"+s_id+"' style='CURSOR: hand' src='" + stritemcloseimg + "'>";
				}

				// Numbers are 1-based positions within this level, e.g. the third row prints "3.".
				if (this._EnableShowNo)
					eleMenuChild=eleMenuChild+System.Convert.ToString(i+1)+".";

				// Without a url the title is plain text, though it stays clickable when the item
				// has children.
				if (s_url!="")
				eleMenuChild=eleMenuChild+"<A target="+strurltarget+" href="+s_url+" title='"+s_des+"'>"+s_title+"</A></TD></TR>";
				else
				eleMenuChild=eleMenuChild+s_title+"</TD></TR>";

				// The hidden row holds the waiting DIV, and clicking that DIV calls the same
				// loader as the icon.
				eleMenuChild=eleMenuChild+"<TR id='dmenufollow"+s_id+"' style='DISPLAY: none'><TD id='dmenufollowTd"+s_id+"'><DIV onclick=dmenuloadThreadFollow("+s_id+","+menulevel+") "+stropenstyle+">"+this.stropentext+"</DIV></TD></TR></TABLE>"; 
			}
			MenuTable.Dispose();
			ChildTable.Dispose();
			myConnection.Close();
			myConnection.Dispose();
			/////////结束生成子菜单/////////////////
			if (Enablepid)
			{
				// The HTML sits inside a double-quoted script string, which is why the markup uses
				// single quotes. The script runs in the iframe and writes into the parent window's
				// cell, and Response.End then stops the rest of the page.
				output.Write("<SCRIPT language=javascript>parent.dmenufollowTd"+parent_id+".innerHTML=\""+eleMenuChild+"\";</SCRIPT>");
				Page.Response.End();
			}
			else
			{
				// Writes the image variables, the toggle and hover functions, the items, and the
				// zero-size iframe hiddenframe that child requests load into. Opening an item
				// shows its row and sets the close image; on the first open it reloads the iframe
				// with the item id and level and marks loaded='yes'. Closing hides the row and
				// restores the open image. Hover changes the row background unless the row has an
				// active value.
				output.Write("<SCRIPT language=javascript>"+
					strdmenujslastart+
					"function dmenuloadThreadFollow(t_id,b_id){"+
					"var targetImg =eval('document.all.dmenufollowImg' + t_id);"+
					"var targetDiv =eval('document.all.dmenufollow' + t_id);"+
					"if ('object'==typeof(targetImg))"+
					"{"+
					"if (targetDiv.style.display!='block')"+
					"{"+
					"targetDiv.style.display='block';"+
					"targetImg.src=eval('closeimg' + t_id);"+
					"if (targetImg.getAttribute('loaded')=='no')"+
					"{"+
					"document.getElementById('hiddenframe').contentWindow.location.replace('?parentid='+t_id + '&parentdi=' + b_id);"+
					"targetImg.setAttribute('loaded','yes');"+
					"}"+
					"}"+
					"else"+
					"{"+
					"targetDiv.style.display='none';"+
					"targetImg.src=eval('openimg' + t_id);"+
					"targetImg.setAttribute('loaded','yes');"+
					"}"+
					"}"+
					"}"+
					"function Dmenu_tr_onmouseover(element) {"+
					"var oTR = element;"+
					"if(oTR != null && !eval(oTR.active)){"+
					"oTR.style.backgroundColor ='"+strmouseoverbgcolor+"';}}"+
					"function Dmenu_tr_onmouseout(element){"+
					"var oTR = element;"+
					"if (oTR != null && !eval(oTR.active)){"+
					"oTR.style.backgroundColor = '';}}"+
					"</SCRIPT>"+
					eleMenuChild+"<br>"+
					"<IFRAME id=\"hiddenframe\" src=\"about:blank\" width=\"0\" height=\"0\"></IFRAME>");
				}
		}
	}
}
