<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationSegmentType4" %>
<wx:GroupArea ID="gaLeftSegment4" runat="server">
	Segment Type <wx:DropDownBox ID="ddbSegmentType4" runat="server" Bind="AccountNumberGenerationSegment4.SegmentType" Event="OnChangeSegmentType4" />
	Number of Characters <wx:EditBox ID="ebSegmentCharacters4" runat="server" Bind="AccountNumberGenerationSegment4.NumberOfDigits" Width="40" Event="OnChangeNoOfCharacters" />
	Separator <wx:CheckBox ID="chkSeparatorSegment4" runat="server" Event="OnClickSeparator4" />
	<wx:EditBox ID="ebSeparatorSegment4" runat="server" Bind="AccountNumberGenerationSegment4.Separator" MaxLength="1" Width="20" Event="OnChangeNoOfCharacters" />
</wx:GroupArea>
