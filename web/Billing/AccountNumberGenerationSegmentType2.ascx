<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationSegmentType2" %>
<wx:GroupArea ID="gaLeftSegment2" runat="server">
	Segment Type <wx:DropDownBox ID="ddbSegmentType2" runat="server" Bind="AccountNumberGenerationSegment2.SegmentType" Event="OnChangeSegmentType2" />
	Number of Characters <wx:EditBox ID="ebSegmentCharacters2" runat="server" Bind="AccountNumberGenerationSegment2.NumberOfDigits" Width="40" Event="OnChangeNoOfCharacters" />
	Separator <wx:CheckBox ID="chkSeparatorSegment2" runat="server" Event="OnClickSeparator2" />
	<wx:EditBox ID="ebSeparatorSegment2" runat="server" Bind="AccountNumberGenerationSegment2.Separator" MaxLength="1" Width="20" Event="OnChangeNoOfCharacters" />
</wx:GroupArea>
