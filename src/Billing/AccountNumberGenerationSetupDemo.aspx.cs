/*
 * Code-behind for the modal page that the test applet opens. It holds an address search control
 * with a load-link label and a selected-address label, edit boxes for billing cycle, area, account
 * class, group and subgroup, a navigation bar, four buttons and a two-item drop-down. Page_Load is
 * empty; the applet drives these controls by name, reading and setting lblLoad and
 * lblSelectedAddress.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationSetupDemo : Welririx.UI.Web.Controls.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected GroupArea GroupArea1;
        protected AddressControlBase ctlSearchMoveInAddress;
        protected Label lblLoad;
        protected TextTemplate ttAddress;
        protected Label lblAddress;
        protected Label lblSelectedAddress;
        protected GroupArea GroupArea2;
        protected EditBox ebBillingCycle;
        protected EditBox ebArea;
        protected EditBox ebAccountClass;
        protected EditBox ebGroup;
        protected EditBox ebSubGroup;
        protected NavigationBar NavigationBar1;
        protected Button Button2;
        protected Button Button3;
        protected Button Button4;
        protected Button Button5;
        protected GroupArea GroupArea3;
        protected DropDownBox DropDownBox1;
        protected DropDownItem DropDownItem1;
        protected DropDownItem DropDownItem2;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
