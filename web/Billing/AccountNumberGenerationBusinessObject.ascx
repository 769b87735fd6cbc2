<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationBusinessObject" %>
<wx:GroupArea ID="gaBusinessObject" runat="server">
	<wx:Label ID="lblBusinessObjectMoniker" runat="server" Text="Business Object" />
	<wx:DropDownBox ID="ddbBusinessObject" runat="server" Event="OnValueChanged">
		<wx:DropDownItem ID="DropDownItem1" runat="server" Text="Account Class" Value="Welririx.Billing.AccountClass" />
		<wx:DropDownItem ID="DropDownItem2" runat="server" Text="Billing Cycle" Value="Welririx.Billing.BillingCycle" />
		<wx:DropDownItem ID="DropDownItem3" runat="server" Text="Area" Value="Welririx.Billing.Area" />
		<wx:DropDownItem ID="DropDownItem4" runat="server" Text="Group" Value="Welririx.Billing.Group" />
		<wx:DropDownItem ID="DropDownItem5" runat="server" Text="Sub Group" Value="Welririx.Billing.SubGroup" />
		<wx:DropDownItem ID="DropDownItem6" runat="server" Text="Owner/Tenant" Value="Welririx.Billing.OwnerTenant" />
		<wx:DropDownItem ID="DropDownItem7" runat="server" Text="Address" Value="Welririx.Property.Address" />
	</wx:DropDownBox>
	<wx:CheckBox ID="chkBusinessObjectLeadingZero" runat="server" Text="Leading zeros" Event="OnValueChanged" />
</wx:GroupArea>
