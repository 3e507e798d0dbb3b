<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.TimeSection" %>
<asp:Label ID="FromLabel" runat="server" />
<dxe:ASPxDateEdit ID="FromDateEdit" runat="server" /><br />
<asp:Label ID="ToLabel" runat="server" />
<dxe:ASPxDateEdit ID="ToDateEdit" runat="server" />
