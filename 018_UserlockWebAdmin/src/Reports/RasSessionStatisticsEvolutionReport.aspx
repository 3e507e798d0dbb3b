<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.RasSessionStatisticsEvolutionReport" %>
<%@ Register TagPrefix="uc" TagName="GenerateButton" Src="~/Reports/UserControls/GenerateButton.ascx" %>
<%@ Register TagPrefix="uc" TagName="RasSessionStatisticsEvolutionReport" Src="~/Reports/UserControls/RasSessionStatisticsEvolutionReport.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:GenerateButton ID="GenerateButton1" runat="server" />
    <uc:RasSessionStatisticsEvolutionReport ID="RasSessionStatisticsEvolutionReport1" runat="server" />
    <uc:GenerateButton ID="GenerateButton2" runat="server" />
</asp:Content>
