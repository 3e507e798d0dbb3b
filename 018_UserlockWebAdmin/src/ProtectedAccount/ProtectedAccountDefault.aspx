<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.ProtectedAccountDefault" %>
<%@ Register TagPrefix="uc" TagName="ProtectedAccountDefault" Src="~/ProtectedAccount/UserControls/ProtectedAccountDefault.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ProtectedAccountDefault ID="ProtectedAccountDefault1" runat="server" />
</asp:Content>
