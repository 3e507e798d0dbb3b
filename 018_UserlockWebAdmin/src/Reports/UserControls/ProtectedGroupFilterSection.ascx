<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.ProtectedGroupFilterSection" %>
<asp:Label ID="LabelMaintenance" runat="server" />
<dxe:ASPxCheckBox ID="GroupProtectedCheckBox" runat="server" ClientInstanceName="GroupProtectedCheckBox">
    <ClientSideEvents CheckedChanged="function(s, e) { GroupProtectedComboBox.SetVisible(s.GetChecked()); }" />
</dxe:ASPxCheckBox>
<dxe:ASPxComboBox ID="GroupProtectedComboBox" runat="server" ClientInstanceName="GroupProtectedComboBox" />
<dxe:ASPxTextBox ID="SeverNameTextBox" runat="server" />
