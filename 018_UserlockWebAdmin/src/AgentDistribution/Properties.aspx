<%@ Page Language="C#" MasterPageFile="~/Popup.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.Properties" %>
<%@ Register TagPrefix="uc" TagName="Properties" Src="~/AgentDistribution/UserControls/Properties.ascx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
    <uc:Properties ID="Properties1" runat="server" />
</asp:Content>
