<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationIndicator" %>
<wx:GroupArea ID="gaIndicator" runat="server">
	<wx:Label ID="lblOwnerIndicator" runat="server" Text="Owner Indicator" />
	<wx:EditBox ID="ebOwnerIndicator" runat="server" Width="60" Event="OnValueChanged" />
	<wx:Label ID="lblTenantIndicator" runat="server" Text="Tenant Indicator" />
	<wx:EditBox ID="ebTenantindicator" runat="server" Width="60" Event="OnValueChanged" />
</wx:GroupArea>
