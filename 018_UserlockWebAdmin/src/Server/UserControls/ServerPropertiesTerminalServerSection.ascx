<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.ServerPropertiesTerminalServerSection" %>
<dxe:ASPxCheckBox ID="checkEditNotDisplayErrors" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditNotNotifyRefusedCnx" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditNotRestrictLogonConsole" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditTsScreenSaverAsLock" runat="server" /><br />
<dxe:ASPxLabel ID="ASPxLabelTryToJoin" runat="server" />
<dxe:ASPxComboBox ID="comboBoxEditJoinMode" runat="server">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
        <dxe:ListEditItem Value="2" />
    </Items>
</dxe:ASPxComboBox>
