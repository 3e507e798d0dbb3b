<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.ServerPropertiesSynchronisationSection" %>
<table>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelPrimaryServer" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditPrimaryServer" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelBackupServer" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditBackupServer" runat="server" /></td>
    </tr>
</table>
<h3><asp:Label ID="LabelSetting" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkEditSyncDatabaseEvery" runat="server" />
<dxe:ASPxTextBox ID="textEditSyncDatabaseEveryMinutes" runat="server" />
<dxe:ASPxLabel ID="ASPxLabelMinute" runat="server" />
<h3><asp:Label ID="LabelStatus" runat="server" /></h3>
<dxe:ASPxLabel ID="ASPxLabelReplicationTime" runat="server" />
<dxe:ASPxTextBox ID="textEditLastSuccessfullReplication" runat="server" />
<h3><asp:Label ID="LabelMaintenance" runat="server" /></h3>
<dxe:ASPxButtonEdit ID="buttonEditEnforceSync" runat="server" OnButtonClick="buttonEditEnforceSync_ButtonClick">
    <Buttons>
        <dxe:EditButton />
    </Buttons>
</dxe:ASPxButtonEdit>
<dxe:ASPxButtonEdit ID="buttonEditTestCnx" runat="server" OnButtonClick="buttonEditTestCnx_ButtonClick">
    <Buttons>
        <dxe:EditButton />
    </Buttons>
</dxe:ASPxButtonEdit>
