/*
 * Code-behind for the first segment section: a group area with a segment-type drop-down, a
 * segment-characters edit box, and a separator edit box with its own check box. Page_Load is
 * empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationSegmentType1 : UserControl
    {
        protected GroupArea gaLeftSegment1;
        protected DropDownBox ddbSegmentType1;
        protected EditBox ebSegmentCharacters1;
        protected EditBox ebSeparatorSegment1;
        protected CheckBox chkSeparatorSegment1;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
