/*
 * Code-behind for the fifth segment section: like the first four, but with only a segment-type
 * drop-down and a characters edit box and no separator controls. Page_Load is empty.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Display;

namespace Welririx.Billing
{
    public class AccountNumberGenerationSegmentType5 : UserControl
    {
        protected GroupArea gaLeftSegment5;
        protected DropDownBox ddbSegmentType5;
        protected EditBox ebSegmentCharacters5;

        protected void Page_Load(object sender, EventArgs e)
        {            
        }
    }
}
