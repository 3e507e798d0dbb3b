<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.RasSessionHistoryReport" %>
<%@ Register TagPrefix="uc" TagName="GenerateButton" Src="~/Reports/UserControls/GenerateButton.ascx" %>
<%@ Register TagPrefix="uc" TagName="RasSessionHistoryReport" Src="~/Reports/UserControls/RasSessionHistoryReport.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:GenerateButton ID="GenerateButton1" runat="server" />
    <uc:RasSessionHistoryReport ID="RasSessionHistoryReport1" runat="server" />
    <uc:GenerateButton ID="GenerateButton2" runat="server" />
</asp:Content>
