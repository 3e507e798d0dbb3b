<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.LicenceGeneralSection" %>
<table>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelLicenceKey" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditLicenceKey" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelUsers" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditUsers" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelExpiration" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditExpiration" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelMaintenance" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditMaintenance" runat="server" /></td>
    </tr>
</table>
