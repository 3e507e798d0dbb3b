<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.StatisticReport" %>
<%@ Register TagPrefix="uc" TagName="GenerateButton" Src="~/Reports/UserControls/GenerateButton.ascx" %>
<%@ Register TagPrefix="uc" TagName="StatisticReport" Src="~/Reports/UserControls/StatisticReport.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:GenerateButton ID="GenerateButton1" runat="server" />
    <uc:StatisticReport ID="StatisticReport1" runat="server" />
    <uc:GenerateButton ID="GenerateButton2" runat="server" />
</asp:Content>
