<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationSegmentType5" %>
<wx:GroupArea ID="gaLeftSegment5" runat="server">
	Segment Type <wx:DropDownBox ID="ddbSegmentType5" runat="server" Bind="AccountNumberGenerationSegment5.SegmentType" Event="OnChangeSegmentType5" />
	Number of Characters <wx:EditBox ID="ebSegmentCharacters5" runat="server" Bind="AccountNumberGenerationSegment5.NumberOfDigits" Width="40" Event="OnChangeNoOfCharacters" />
</wx:GroupArea>
