<%@ Control Language="C#" Inherits="Welririx.Billing.AccountNumberGenerationCounterLocationOwnerInc" %>
<wx:GroupArea ID="gaCounterLocationOwnerInc" runat="server">
	<wx:Label ID="lblCounterLocationOwnerIncStartAt" runat="server" Text="Start At" />
	<wx:EditBox ID="ebCounterLocationOwnerIncStartAt" runat="server" Width="60" Event="OnValueChanged" />
	<wx:CheckBox ID="chkCounterLocationOwnerIncStartAtLeadingZero" runat="server" Text="Leading zeros" Event="OnValueChanged" />
</wx:GroupArea>
