<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Controls.SessionTypesEditControl" %>
<dxe:ASPxLabel ID="SessionTypeLabel" runat="server" />
<dxe:ASPxCheckBox ID="WorkstationCheckBox" runat="server" />
<dxe:ASPxCheckBox ID="TerminalCheckBox" runat="server" />
<dxe:ASPxCheckBox ID="RasCheckBox" runat="server" />
<dxe:ASPxCheckBox ID="IisCheckBox" runat="server" />
