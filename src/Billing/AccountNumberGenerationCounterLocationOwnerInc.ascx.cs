/*
 * Code-behind for the CounterLocationOwnerInc section: a group area with a labelled start-at edit
 * box and a leading-zero check box. Page_Load is empty, so the markup alone defines the control.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationCounterLocationOwnerInc : UserControl
    {
        protected GroupArea gaCounterLocationOwnerInc;
        protected Label lblCounterLocationOwnerIncStartAt;
        protected EditBox ebCounterLocationOwnerIncStartAt;
        protected CheckBox chkCounterLocationOwnerIncStartAtLeadingZero;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
