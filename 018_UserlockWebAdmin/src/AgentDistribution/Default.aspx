<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.Default" %>
<%@ Register TagPrefix="uc" TagName="Default" Src="~/AgentDistribution/UserControls/Default.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:Default ID="Default1" runat="server" />
</asp:Content>
