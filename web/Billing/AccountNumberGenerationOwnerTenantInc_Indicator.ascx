<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationOwnerTenantInc_Indicator" %>
<wx:GroupArea ID="gaOwnerTenantWithIndicator" runat="server">
	<wx:Label ID="lblOwnerwithIndicatorStartAt" runat="server" Text="Start At" />
	<wx:EditBox ID="ebOwnerwithIndicatorStartAt" runat="server" Width="60" Event="OnValueChanged" />
	<wx:CheckBox ID="chkOwnerwithIndicatorStartAtLeadingZero" runat="server" Text="Leading zeros" Event="OnValueChanged" />
	<wx:CheckBox ID="chkDisplayOwnerwithIndicator" runat="server" Text="Count owners separately" Event="OnValueChanged" />
</wx:GroupArea>
