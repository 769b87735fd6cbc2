/*
 * Code-behind for the third segment section: a segment-type drop-down, a characters edit box, and
 * a separator edit box paired with a check box inside one group area. Page_Load is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationSegmentType3 : UserControl
    {
        protected GroupArea gaLeftSegment3;
        protected DropDownBox ddbSegmentType3;
        protected EditBox ebSegmentCharacters3;
        protected EditBox ebSeparatorSegment3;
        protected CheckBox chkSeparatorSegment3;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
