/*
 * Builds an HTML select of departments from bm_tb, indented by tree depth. Page_Load loads the
 * whole table once. MakeTree then walks it depth-first, appending one option per department to the
 * shared strouttext buffer before visiting that department's children, so each child follows its
 * parent. Depth sets the connector prefix and, for levels 0–3, a background shade.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


namespace DTable_App.DTable_Test
{
	/// <summary>
	/// test 的摘要说明。
	/// </summary>
	public class test : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;

		/// <summary>
		/// Output buffer shared by the recursive MakeTree calls. It must be reset before each
		/// build.
		/// </summary>
		private string strouttext="";
		private void Page_Load(object sender, System.EventArgs e)
		{
			SqlConnection Conn1=new SqlConnection(sharecode.DataconnectString);
			string bm_id="bm_id";
			string bm_mc="部门名称";
			string ParentColumn="上级部门"; //上级部门字段
			string TableName="bm_tb";//表名

			// Loads id, name and parent for every row in one query. The tree is filtered in
			// memory, so the database is not queried once per level.
			SqlDataAdapter cmd1=new SqlDataAdapter("select "+bm_id+","+bm_mc+","+ParentColumn+" from "+TableName+" order by "+ParentColumn+","+bm_id,Conn1);

			DataSet ds = new DataSet();
			cmd1.Fill(ds,"tmptable");
			DataTable dtTable =new DataTable("thistable");
			dtTable=ds.Tables[0];

			Label1.Text="<select name=nakd>";			
			strouttext="";
			// Roots are rows whose parent is 0. Starting from -1 makes the first call's increment
			// give level 0.
			MakeTree(dtTable,ParentColumn,"0",bm_id,bm_mc,-1);
			Label1.Text+=strouttext;
			Label1.Text+="</select>";
		}

		

		/// <summary>
		/// Appends every row whose parent equals strRootValue, then recurses into each one's
		/// children. i is the parent's level and becomes this call's level after the increment.
		/// </summary>
		private void MakeTree(DataTable dtNodeSets, string strParentColumn, string strRootValue,string strIndexColumn,string strTextColumn,int i)
		{
			
			i++;
			//i为level，给他往后增加个｜
			DataView tempDV = new DataView(dtNodeSets);

			//筛选出符合条件的记录
			tempDV.RowFilter=strParentColumn+"="+strRootValue;

			//2002-3-14处理是否为树枝
			string strBranch="├";

			//2002-3-17处理BODY背景颜色
			string BodyBgcolor="";
			// Levels 0–3 get progressively lighter backgrounds. Deeper levels get no style.
			if(i==0)
				BodyBgcolor=" style='Background:#CCCCCC;' ";
			else if(i==1)
				BodyBgcolor=" style='Background:#DDDDDD;' ";
			else if(i==2)
				BodyBgcolor=" style='Background:#EEEEEE;' ";
			else if(i==3)
				BodyBgcolor=" style='Background:#f6f6f6;' ";

			// One extra dash is added per level. Level 0 gives "├" and level 2 gives "├──", and
			// the option then adds another "─".
			for(int j=0;j<i;j++)
				strBranch=strBranch+"─";
			
			foreach (DataRowView drv in tempDV)
			{
				// The style attribute sits inside the option tag right after the value. The
				// department name is HTML-encoded.
				strouttext=strouttext+"<option value="+drv[strIndexColumn]+BodyBgcolor+">"+strBranch+"─"+HttpUtility.HtmlEncode(drv[strTextColumn].ToString())+"</option>";
				MakeTree(dtNodeSets,strParentColumn,drv[strIndexColumn].ToString(),strIndexColumn,strTextColumn,i);
			}
			i--;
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
