<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.UserControls.AgentConfigurationSection" %>
<h3><asp:Label ID="LabelStandard" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkEditNotDisplayErrors" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditDisableRefusedConnections" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditScreenSaverAsLock" runat="server" />
<h3><asp:Label ID="LabelTerminalServers" runat="server" /></h3>
<dxe:ASPxLabel ID="labelControlJoinMode" runat="server" />
<dxe:ASPxComboBox ID="comboBoxEditJoinMode" runat="server">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
        <dxe:ListEditItem Value="2" />
    </Items>
</dxe:ASPxComboBox><br />
<dxe:ASPxCheckBox ID="checkEditCheckNotProtectConsole" runat="server" />
