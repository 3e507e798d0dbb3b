<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.ServerPropertiesGeneralSection" %>
<table>
    <tr>
        <td><dxe:ASPxLabel ID="ASPxLabelServerType" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditServerType" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="labelServiceVersion" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditServiceVersion" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxLabel ID="labelProtectedZone" runat="server" /></td>
        <td><dxe:ASPxMemo ID="memoProtectedZone" runat="server" /></td>
    </tr>
</table>
<h3><asp:Label ID="LabelPolicySetting" runat="server" /></h3>
<dxe:ASPxRadioButton ID="radioGroupPolicyChoice1" runat="server" GroupName="radioGroupPolicy" /><br />
<dxe:ASPxRadioButton ID="radioGroupPolicyChoice2" runat="server" GroupName="radioGroupPolicy" />
<h3><asp:Label ID="LabelSessions" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkBoxConfigLogoffExceedingSessions" runat="server" />
<dxe:ASPxLabel ID="labelConfigExceedingSessionsOrder" runat="server" />
<dxe:ASPxComboBox ID="checkComboConfigExceedingSessionsOrder" runat="server" />
<h3><asp:Label ID="LabelMask" runat="server" /></h3>
<dxe:ASPxLabel ID="ASPxLabelMask" runat="server" />
<dxe:ASPxTextBox ID="textEditLocalizationMask" runat="server" />
<dxe:ASPxLabel ID="ASPxLabelLegende" runat="server" /><br />
<dxe:ASPxLabel ID="ASPxLabelFileCsv" runat="server" />
<dxe:ASPxLabel ID="ASPxLabelFileCsvNbMachines" runat="server" />
<h3><asp:Label ID="LabelQuotas" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkBoxConfigCarryOverUnusedTimeCount" runat="server" /><br />
<dxe:ASPxLabel ID="labelTimeQuotasLogoffCountDown" runat="server" />
<dxe:ASPxSpinEdit ID="spinEditTimeQuotasLogoffCountDown" runat="server" NumberType="Integer" />
<dxe:ASPxLabel ID="labelMin" runat="server" />
