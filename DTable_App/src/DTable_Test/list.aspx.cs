/*
 * Redirects every request to the message board list, with DTable_b set to 1.
 */
using System;
using System.Web.SessionState;//使用session

namespace DTable_Test
{
	/// <summary>
	/// Summary description for article.
	/// </summary>
	public class article : System.Web.UI.Page
	{

		private void Page_Load(object sender, System.EventArgs e)
		{		
			// Passing true ends the response, so the page itself never renders.
			this.Page.Response.Redirect("../dtablebbs/list.aspx?DTable_b=1",true);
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
