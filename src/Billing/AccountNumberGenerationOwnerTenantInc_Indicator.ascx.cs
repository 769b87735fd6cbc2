/*
 * Code-behind for the OwnerTenantInc_Indicator section: a group area with a labelled start-at edit
 * box, a leading-zero check box and a check box for displaying the owner with indicator. Page_Load
 * is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationOwnerTenantInc_Indicator : UserControl
    {
        protected GroupArea gaOwnerTenantWithIndicator;
        protected Label lblOwnerwithIndicatorStartAt;
        protected EditBox ebOwnerwithIndicatorStartAt;
        protected CheckBox chkOwnerwithIndicatorStartAtLeadingZero;
        protected CheckBox chkDisplayOwnerwithIndicator;

        protected void Page_Load(object sender, EventArgs e)
        {           
        }
    }
}
