<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationOwnerTenantInc_Owner" %>
<wx:GroupArea ID="gaOwnerTenantWithOwner" runat="server">
	<wx:Label ID="lblOwnerTenantWithOwnerStartAt" runat="server" Text="Start At" />
	<wx:EditBox ID="ebOwnerTenantWithOwnerStartAt" runat="server" Width="60" Event="OnValueChanged" />
	<wx:CheckBox ID="chkOwnerTenantWithOwnerLeadingZero" runat="server" Text="Leading zeros" Event="OnValueChanged" />
	<wx:CheckBox ID="chkOwnerTenantWithOwnerDisplayOwnerAs" runat="server" Text="Display owner as" Event="OnValueChanged" />
	<wx:EditBox ID="ebOwnerTenantWithOwnerDisplayOwnerAs" runat="server" Width="60" Event="OnValueChanged" />
</wx:GroupArea>
