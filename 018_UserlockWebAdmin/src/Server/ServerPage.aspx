<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.ServerPage" %>
<%@ Register TagPrefix="uc" TagName="ServerPage" Src="~/Server/UserControls/ServerPage.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ServerPage ID="ServerPage1" runat="server" />
</asp:Content>
