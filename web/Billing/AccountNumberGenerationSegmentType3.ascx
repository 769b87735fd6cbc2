<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationSegmentType3" %>
<wx:GroupArea ID="gaLeftSegment3" runat="server">
	Segment Type <wx:DropDownBox ID="ddbSegmentType3" runat="server" Bind="AccountNumberGenerationSegment3.SegmentType" Event="OnChangeSegmentType3" />
	Number of Characters <wx:EditBox ID="ebSegmentCharacters3" runat="server" Bind="AccountNumberGenerationSegment3.NumberOfDigits" Width="40" Event="OnChangeNoOfCharacters" />
	Separator <wx:CheckBox ID="chkSeparatorSegment3" runat="server" Event="OnClickSeparator3" />
	<wx:EditBox ID="ebSeparatorSegment3" runat="server" Bind="AccountNumberGenerationSegment3.Separator" MaxLength="1" Width="20" Event="OnChangeNoOfCharacters" />
</wx:GroupArea>
