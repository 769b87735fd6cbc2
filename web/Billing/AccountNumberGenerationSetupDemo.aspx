<%@ Page Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationSetupDemo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Generate Account Numbers</title><link rel="stylesheet" href="../Welririx.css" /></head>
<body>
<form id="form1" runat="server">
	<wx:GroupArea ID="GroupArea1" runat="server" GroupingText="Address">
		<wx:AddressControlBase ID="ctlSearchMoveInAddress" runat="server" Applet="Welririx.Property.AddressFullApplet" Bind="Account.Address.AddressKey" />
		<wx:Label ID="lblLoad" runat="server" Text="Load" Event="OnSearchAccounts" />
		<wx:TextTemplate ID="ttAddress" runat="server">
			<wx:Label ID="lblAddress" runat="server" Text="Address:" />
			<wx:Label ID="lblSelectedAddress" runat="server" />
		</wx:TextTemplate>
	</wx:GroupArea>
	<wx:GroupArea ID="GroupArea2" runat="server" GroupingText="Account">
		Account Class <wx:EditBox ID="ebAccountClass" runat="server" Bind="Account.AccountClass" />
		Billing Cycle <wx:EditBox ID="ebBillingCycle" runat="server" Bind="Account.BillingCycle" />
		Area <wx:EditBox ID="ebArea" runat="server" Bind="Account.Area" />
		Group <wx:EditBox ID="ebGroup" runat="server" Bind="Account.Group" />
		Sub Group <wx:EditBox ID="ebSubGroup" runat="server" Bind="Account.SubGroup" />
	</wx:GroupArea>
	<wx:GroupArea ID="GroupArea3" runat="server" GroupingText="Owner or Tenant">
		<wx:DropDownBox ID="DropDownBox1" runat="server" Bind="Account.OwnerTenant">
			<wx:DropDownItem ID="DropDownItem1" runat="server" Text="Owner" Value="Owner" />
			<wx:DropDownItem ID="DropDownItem2" runat="server" Text="Tenant" Value="Tenant" />
		</wx:DropDownBox>
	</wx:GroupArea>
	<wx:Grid ID="gdAcctNoResults" runat="server" Columns="gcTestAccountNumber=Account Number;gcSegment1=Segment 1;gcSegment2=Segment 2;gcSegment3=Segment 3;gcSegment4=Segment 4;gcSegment5=Segment 5;gcClass=Class;gcCycle=Cycle;gcArea=Area;gcGroup=Group;gcSubGroup=Sub Group;gcOwnerTenant=Owner/Tenant;gcAddress=Address" />
	<wx:NavigationBar ID="NavigationBar1" runat="server">
		<wx:Button ID="Button2" runat="server" Text="Generate" Event="OnGenerateAccount" />
		<wx:Button ID="Button3" runat="server" Text="Clear" Event="DefaultClearRule" />
		<wx:Button ID="Button4" runat="server" Text="Close" Event="Close" />
		<wx:Button ID="Button5" runat="server" Text="" Enabled="false" style="visibility:hidden" />
	</wx:NavigationBar>
</form>
</body>
</html>
