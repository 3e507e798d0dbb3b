<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.GroupSection" %>
<asp:Label ID="GroupByLabel" runat="server" />
<dxe:ASPxComboBox ID="GroupByComboBox" runat="server" /><br />
<asp:Label ID="SortLabel" runat="server" />
<dxe:ASPxComboBox ID="SortComboBox" runat="server" /><br />
<asp:Label ID="OrderLabel" runat="server" />
<dxe:ASPxComboBox ID="OrderComboBox" runat="server" />
