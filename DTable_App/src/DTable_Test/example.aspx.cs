/*
 * Sends every request on to jd.aspx and renders nothing itself.
 */
using System;
using System.Data.SqlTypes;
using System.Web.UI.WebControls;

namespace DTable_Test
{
	/// <summary>
	/// Summary description for example.
	/// </summary>
	public class example : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
		  // With endResponse true, page processing stops as soon as the redirect is issued.
		  this.Page.Response.Redirect("jd.aspx",true);
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
