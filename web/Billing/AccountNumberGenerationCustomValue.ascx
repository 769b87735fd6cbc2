<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationCustomValue" %>
<wx:GroupArea ID="gaCustomValue" runat="server">
	<wx:Label ID="lblCustomValue" runat="server" Text="Value" />
	<wx:EditBox ID="ebCustomValueValue" runat="server" Width="120" Event="OnValueChanged" />
</wx:GroupArea>
