<%@ Page Language="C#" MasterPageFile="~/Popup.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.TimeQuotasStatusDefault" %>
<%@ Register TagPrefix="uc" TagName="TimeQuotasStatusDefault" Src="~/UserSessions/UserControls/TimeQuotasStatusDefault.ascx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder2" runat="server">
    <uc:TimeQuotasStatusDefault ID="TimeQuotasStatusDefault1" runat="server" />
</asp:Content>
