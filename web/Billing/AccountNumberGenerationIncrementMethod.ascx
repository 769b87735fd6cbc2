<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationIncrementMethod" %>
<wx:GroupArea ID="GroupArea1" runat="server">
	Increment Method <wx:DropDownBox ID="ddbIncrementMethod" runat="server" Bind="AccountNumberGenerationSetup.IncrementMethod" Event="OnChangeIncrementMethod" />
</wx:GroupArea>
