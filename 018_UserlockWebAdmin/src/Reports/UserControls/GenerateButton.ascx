<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.GenerateButton" %>
<dxe:ASPxButton ID="ASPxButtonGenerate" runat="server" OnClick="ASPxButton1_Click" PostBackUrl="~/PopupInstall.aspx">
    <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
</dxe:ASPxButton>
