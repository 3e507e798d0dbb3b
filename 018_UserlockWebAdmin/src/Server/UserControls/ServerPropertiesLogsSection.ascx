<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.ServerPropertiesLogsSection" %>
<dxe:ASPxCheckBox ID="checkEditLogLogonLogoff" runat="server" />
<h3><asp:Label ID="LabelDatabaseConfiguration" runat="server" /></h3>
<dxe:ASPxRadioButton ID="checkEditDefaultDB" runat="server" GroupName="database" /><br />
<dxe:ASPxRadioButton ID="checkEditOtherDB" runat="server" GroupName="database" />
<dxe:ASPxTextBox ID="buttonEditOtherDB" runat="server" Width="400px" /><br />
<dxe:ASPxButton ID="EditCreateTablesButton" runat="server" OnClick="EditCreateTablesButton_Click" /><br />
<dxe:ASPxCheckBox ID="checkEditGreenwich" runat="server" />
