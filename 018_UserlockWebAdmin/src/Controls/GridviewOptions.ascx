<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Controls.GridviewOptions" %>
<dxe:ASPxComboBox ID="NbItemsComboBox" runat="server" AutoPostBack="true" SelectedIndex="1" OnSelectedIndexChanged="NbItemsComboBox_SelectedIndexChanged">
    <Items>
        <dxe:ListEditItem Value="All" />
        <dxe:ListEditItem Value="10" />
        <dxe:ListEditItem Value="20" />
        <dxe:ListEditItem Value="50" />
        <dxe:ListEditItem Value="100" />
    </Items>
</dxe:ASPxComboBox>
<dxe:ASPxButton ID="RefreshButton" runat="server" ClientInstanceName="RefreshButton" />
<dxe:ASPxButton ID="ShowFilterButton" runat="server" OnClick="ShowFilterButton_Click" />
<dxwgv:ASPxGridView ID="gridView" runat="server" Visible="false" />
