<%@ Page Language="C#" MasterPageFile="~/Popup.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.PopupInstall" %>
<%@ Register TagPrefix="uc" TagName="PopupInstall" Src="~/AgentDistribution/UserControls/PopupInstall.ascx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
    <uc:PopupInstall ID="PopupInstall1" runat="server" />
</asp:Content>
