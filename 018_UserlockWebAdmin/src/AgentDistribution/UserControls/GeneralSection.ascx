<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.UserControls.GeneralSection" %>
<h3><asp:Label ID="LabelReboot" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkEditForceReboot" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditCloseApplicationsUnsaved" runat="server" /><br />
<dxe:ASPxLabel ID="labelControlRebootTimeOut" runat="server" />
<dxe:ASPxTextBox ID="textEditRebootTimeOut" runat="server" />
<h3><asp:Label ID="LabelAutomaticDeployer" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkEditExcluseServersDeployment" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditCheckPreviousInstallAgent" runat="server" /><br />
<dxe:ASPxLabel ID="labelControlDistribution" runat="server" />
<dxe:ASPxComboBox ID="comboBoxEditDistribution" runat="server">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
    </Items>
</dxe:ASPxComboBox>
