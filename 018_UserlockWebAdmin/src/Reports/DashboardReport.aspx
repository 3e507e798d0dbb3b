<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.DashboardReport" %>
<%@ Register TagPrefix="uc" TagName="GenerateButton" Src="~/Reports/UserControls/GenerateButton.ascx" %>
<%@ Register TagPrefix="uc" TagName="DashboardReport" Src="~/Reports/UserControls/DashboardReport.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:GenerateButton ID="GenerateButton1" runat="server" />
    <uc:DashboardReport ID="DashboardReport1" runat="server" />
    <uc:GenerateButton ID="GenerateButton2" runat="server" />
</asp:Content>
