<%@ Page Language="C#" MasterPageFile="~/Popup.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Default1" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
    <asp:Panel ID="Panel1" runat="server">
        <dxe:ASPxRadioButton ID="serverConnectChoice1" runat="server" GroupName="serverConnectChoice" Checked="true" /><br />
        <dxe:ASPxRadioButton ID="serverConnectChoice2" runat="server" GroupName="serverConnectChoice" />
        <dxe:ASPxTextBox ID="ServerConnectionInput" runat="server" /><br />
        <asp:Label ID="ServerConnectionLabel" runat="server" ForeColor="Red" /><br />
        <dxe:ASPxButton ID="ServerConnectionButton" runat="server" OnClick="ServerConnectionButton_Click" PostBackUrl="~/Server/ServerPage.aspx" />
    </asp:Panel>
</asp:Content>
