/*
 * Code-behind holding a group area with the increment-method drop-down; its empty Page_Load leaves
 * all behaviour to the markup.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationIncrementMethod : UserControl
    {
        protected GroupArea GroupArea1;
        protected DropDownBox ddbIncrementMethod;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
