<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.OptionSection" %>
<table runat="server">
    <tr runat="server">
        <td id="FirstColumn" runat="server" valign="top">
            <table runat="server">
                <tr id="ViewTypeRow" runat="server" visible="false">
                        <td runat="server"><asp:Label ID="OrderLabel" runat="server" /></td>
                        <td runat="server"><dxe:ASPxComboBox ID="ViewTypeComboBox" runat="server" /></td>
                </tr>
                <tr id="DisplayBy" runat="server" visible="false">
                        <td runat="server"><asp:Label ID="DisplayByLabel" runat="server" /></td>
                        <td runat="server"><dxe:ASPxComboBox ID="DisplayByComboBox" runat="server" /></td>
                </tr>
                <tr id="UserNameRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="UserNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="UserNameTextBox" runat="server" /></td>
                </tr>
                <tr id="DomainNameRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="DomainNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="DomainNameTextBox" runat="server" /></td>
                </tr>
                <tr id="UserAccountRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="UserAccountCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="UserAccountTextBox" runat="server" /></td>
                </tr>
                <tr id="UserFullNameRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="UserFullNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="UserFullNameTextBox" runat="server" /></td>
                </tr>
                <tr id="ComputerNameRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="ComputerNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="ComputerNameTextBox" runat="server" /></td>
                </tr>
                <tr id="ClientAdressRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="ClientAdressCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="ClientAdressTextBox" runat="server" /></td>
                </tr>
                <tr id="ClientNameRow" runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="ClientNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="ClientNameTextBox" runat="server" /></td>
                </tr>
            </table>
        </td>
        <td id="SecondColumn" runat="server" valign="top">
            <table runat="server">
                <tr id="GraphType" runat="server" visible="false">
                        <td runat="server"><asp:Label ID="GraphTypeLabel" runat="server" /></td>
                        <td runat="server"><dxe:ASPxComboBox ID="GraphTypeComboBox" runat="server" /></td>
                </tr>
                <tr runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="ServerNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="ServerNameTextBox" runat="server" /></td>
                </tr>
                <tr runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="ClientExternalIPCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="ClientExternalIPTextBox" runat="server" /></td>
                </tr>
                <tr runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="ClientInternalIPCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="ClientInternalIPTextBox" runat="server" /></td>
                </tr>
                <tr runat="server">
                        <td runat="server"><dxe:ASPxCheckBox ID="PortNameCheckBox" runat="server" /></td>
                        <td runat="server"><dxe:ASPxTextBox ID="PortNameTextBox" runat="server" /></td>
                </tr>
            </table>
        </td>
    </tr>
</table>
