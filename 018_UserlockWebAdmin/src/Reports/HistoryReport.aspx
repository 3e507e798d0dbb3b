<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.HistoryReport" %>
<%@ Register TagPrefix="uc" TagName="GenerateButton" Src="~/Reports/UserControls/GenerateButton.ascx" %>
<%@ Register TagPrefix="uc" TagName="HistoryReport" Src="~/Reports/UserControls/HistoryReport.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:GenerateButton ID="GenerateButton1" runat="server" />
    <uc:HistoryReport ID="HistoryReport1" runat="server" />
    <uc:GenerateButton ID="GenerateButton2" runat="server" />
</asp:Content>
