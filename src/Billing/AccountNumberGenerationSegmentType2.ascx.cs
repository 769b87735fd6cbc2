/*
 * Code-behind for the second segment section, laid out like the first: a segment-type drop-down, a
 * characters edit box, and a separator edit box with its check box. Page_Load is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationSegmentType2 : UserControl
    {
        protected GroupArea gaLeftSegment2;
        protected DropDownBox ddbSegmentType2;
        protected EditBox ebSegmentCharacters2;
        protected EditBox ebSeparatorSegment2;
        protected CheckBox chkSeparatorSegment2;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
