/*
 * Code-behind for the business-object section of the account number setup: a group area with a
 * labelled seven-item drop-down and a leading-zero check box. Page_Load is empty, so the control
 * holds no logic. Its fields are bound by ASP.NET to the markup controls with the same IDs.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationBusinessObject : UserControl
    {
        protected GroupArea gaBusinessObject;
        protected Label lblBusinessObjectMoniker;
        protected DropDownBox ddbBusinessObject;
        protected DropDownItem DropDownItem1;
        protected DropDownItem DropDownItem2;
        protected DropDownItem DropDownItem3;
        protected DropDownItem DropDownItem4;
        protected DropDownItem DropDownItem5;
        protected DropDownItem DropDownItem6;
        protected DropDownItem DropDownItem7;
        protected CheckBox chkBusinessObjectLeadingZero;

        protected void Page_Load(object sender, EventArgs e)
        {           
        }
    }
}
