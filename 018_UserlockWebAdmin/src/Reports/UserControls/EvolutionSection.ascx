<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.EvolutionSection" %>
<asp:Label ID="labelGroupMode" runat="server" />
<dxe:ASPxComboBox ID="comboBoxGroupMode" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkBoxDisplayDetails" runat="server" />
