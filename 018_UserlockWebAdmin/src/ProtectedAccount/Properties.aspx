<%@ Page Language="C#" MasterPageFile="~/Popup.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.Properties" %>
<%@ Register TagPrefix="uc" TagName="Properties" Src="~/ProtectedAccount/UserControls/Properties.ascx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
    <uc:Properties ID="Properties1" runat="server" />
</asp:Content>
