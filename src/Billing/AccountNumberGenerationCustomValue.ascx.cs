/*
 * Code-behind for the custom-value section: a group area with one labelled edit box. Page_Load is
 * empty, so the control carries no logic.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationCustomValue : UserControl
    {
        protected GroupArea gaCustomValue;
        protected Label lblCustomValue;
        protected EditBox ebCustomValueValue;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
