<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.GroupSection" %>
<h3><asp:Label ID="LabelNbConcurrentSessions" runat="server" /></h3>
<table>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditGroupAllowedInteractiveSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditGroupAllowedInteractiveSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditGroupAllowedWorkstationSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditGroupAllowedWorkstationSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditGroupAllowedTerminalSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditGroupAllowedTerminalSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditGroupAllowedRASSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditGroupAllowedRASSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditGroupAllowedIisSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditGroupAllowedIisSessions" runat="server" /></td>
    </tr>
</table>
