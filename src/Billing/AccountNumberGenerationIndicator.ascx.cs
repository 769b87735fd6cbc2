/*
 * Code-behind for the indicator section: a group area with two labelled edit boxes, one for the
 * owner indicator and one for the tenant indicator. Page_Load is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationIndicator : UserControl
    {
        protected GroupArea gaIndicator;
        protected Label lblOwnerIndicator;
        protected EditBox ebOwnerIndicator;
        protected Label lblTenantIndicator;
        protected EditBox ebTenantindicator;

        protected void Page_Load(object sender, EventArgs e)
        {           
        }
    }
}
