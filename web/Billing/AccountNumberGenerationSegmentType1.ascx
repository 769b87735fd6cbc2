<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationSegmentType1" %>
<wx:GroupArea ID="gaLeftSegment1" runat="server">
	Segment Type <wx:DropDownBox ID="ddbSegmentType1" runat="server" Bind="AccountNumberGenerationSegment1.SegmentType" Event="OnChangeSegmentType1" />
	Number of Characters <wx:EditBox ID="ebSegmentCharacters1" runat="server" Bind="AccountNumberGenerationSegment1.NumberOfDigits" Width="40" Event="OnChangeNoOfCharacters" />
	Separator <wx:CheckBox ID="chkSeparatorSegment1" runat="server" Event="OnClickSeparator1" />
	<wx:EditBox ID="ebSeparatorSegment1" runat="server" Bind="AccountNumberGenerationSegment1.Separator" MaxLength="1" Width="20" Event="OnChangeNoOfCharacters" />
</wx:GroupArea>
