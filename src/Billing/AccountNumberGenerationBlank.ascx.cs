/*
 * User control with an empty Page_Load that adds no behaviour.
 */
using System;
using System.Web;

namespace Welririx.Billing
{
	public class AccountNumberGenerationBlank : System.Web.UI.UserControl
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
    }
}
