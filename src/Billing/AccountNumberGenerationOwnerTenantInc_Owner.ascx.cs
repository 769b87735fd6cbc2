/*
 * Code-behind for the OwnerTenantInc_Owner section: a group area with a labelled start-at edit box
 * and a leading-zero check box. It also has a display-owner-as check box paired with an edit box
 * for that text. Page_Load is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationOwnerTenantInc_Owner : UserControl
    {
        protected GroupArea gaOwnerTenantWithOwner;
        protected Label lblOwnerTenantWithOwnerStartAt;
        protected EditBox ebOwnerTenantWithOwnerStartAt;
        protected CheckBox chkOwnerTenantWithOwnerLeadingZero;
        protected CheckBox chkOwnerTenantWithOwnerDisplayOwnerAs;
        protected EditBox ebOwnerTenantWithOwnerDisplayOwnerAs;

        protected void Page_Load(object sender, EventArgs e)
        {           
        }
    }
}
