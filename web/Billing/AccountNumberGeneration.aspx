<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.Billing.AccountNumberGeneration" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Account Number Generation</title><link rel="stylesheet" href="../Welririx.css" /></head>
<body>
<form id="Form1" runat="server">
	<wx:GroupArea ID="gaAccountNumberGeneration" runat="server" GroupingText="Account Number Generation">
		Account Type <wx:DropDownBox ID="ddbAccountType" runat="server" Bind="AccountNumberGenerationSetup.AccountType" Event="OnChangeAccountType" />
		<wx:UserControlContainer ID="uccIncrementMethod" runat="server" />
		<wx:EditBox ID="ebCharacters" runat="server" ReadOnly="true" Width="220" />
		<wx:TextTemplate ID="ttTestConfiguration" runat="server">
			<wx:Label ID="lblTestConfiguration" runat="server" Text="Test Configuration" Event="OnClickTestConfiguration" />
		</wx:TextTemplate>
	</wx:GroupArea>
	<wx:GroupArea ID="gaSegmentType1" runat="server" GroupingText="Segment 1">
		<wx:UserControlContainer ID="uccLeftSegment1" runat="server" />
		<wx:UserControlContainer ID="uccSegment1" runat="server" />
	</wx:GroupArea>
	<wx:GroupArea ID="gaSegmentType2" runat="server" GroupingText="Segment 2">
		<wx:UserControlContainer ID="uccLeftSegment2" runat="server" />
		<wx:UserControlContainer ID="uccSegment2" runat="server" />
	</wx:GroupArea>
	<wx:GroupArea ID="gaSegmentType3" runat="server" GroupingText="Segment 3">
		<wx:UserControlContainer ID="uccLeftSegment3" runat="server" />
		<wx:UserControlContainer ID="uccSegment3" runat="server" />
	</wx:GroupArea>
	<wx:GroupArea ID="gaSegmentType4" runat="server" GroupingText="Segment 4">
		<wx:UserControlContainer ID="uccLeftSegment4" runat="server" />
		<wx:UserControlContainer ID="uccSegment4" runat="server" />
	</wx:GroupArea>
	<wx:GroupArea ID="gaSegmentType5" runat="server" GroupingText="Segment 5">
		<wx:UserControlContainer ID="uccLeftSegment5" runat="server" />
		<wx:UserControlContainer ID="uccSegment5" runat="server" />
	</wx:GroupArea>
	<wx:NavigationBar ID="NavBar" runat="server">
		<wx:Button ID="btnSave" runat="server" Text="Save" Enabled="false" Event="OnSaveAccountNumberGeneration" />
		<wx:Button ID="btnSpacer" runat="server" Text="" Enabled="false" style="visibility:hidden" />
		<wx:Button ID="btnCancel" runat="server" Text="Cancel" Event="Cancel" />
	</wx:NavigationBar>
</form>
</body>
</html>
