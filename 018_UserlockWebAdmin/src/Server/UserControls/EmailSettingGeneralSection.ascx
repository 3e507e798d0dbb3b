<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.EmailSettingGeneralSection" %>
<table>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelSMTPServer" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditSMTPServer" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelPort" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditPort" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelFrom" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditFrom" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelEmailTest" runat="server" /></td>
        <td>
            <dxe:ASPxButtonEdit ID="buttonEditTest" runat="server" OnButtonClick="buttonEditTest_ButtonClick">
                <Buttons>
                    <dxe:EditButton />
                </Buttons>
            </dxe:ASPxButtonEdit>
        </td>
    </tr>
</table>
<dxe:ASPxLabel ID="labelControlResult" runat="server" />
