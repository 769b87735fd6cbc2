/*
 * Code-behind for the fourth segment section: a group area holding a segment-type drop-down, a
 * characters edit box, and a separator edit box with its check box. Page_Load is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationSegmentType4 : UserControl
    {
        protected GroupArea gaLeftSegment4;
        protected DropDownBox ddbSegmentType4;
        protected EditBox ebSegmentCharacters4;
        protected EditBox ebSeparatorSegment4;
        protected CheckBox chkSeparatorSegment4;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
