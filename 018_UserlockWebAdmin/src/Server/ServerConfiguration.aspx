<%@ Page Language="C#" MasterPageFile="~/Popup.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.ServerConfiguration" %>
<%@ Register TagPrefix="uc" TagName="ServerConfiguration" Src="~/Server/UserControls/ServerConfiguration.ascx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
    <uc:ServerConfiguration ID="ServerConfiguration1" runat="server" />
</asp:Content>
