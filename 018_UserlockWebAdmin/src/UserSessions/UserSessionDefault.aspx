<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserSessionDefault" %>
<%@ Register TagPrefix="uc" TagName="UserSessionDefault" Src="~/UserSessions/UserControls/UserSessionDefault.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserSessionsByUsers" Src="~/UserSessions/UserControls/UserSessionsByUsers.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserSessionsByMachines" Src="~/UserSessions/UserControls/UserSessionByMachines.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:UserSessionDefault ID="UserSessionDefault1" runat="server" />
    <uc:UserSessionsByUsers ID="UserSessionsByUsers1" runat="server" />
    <uc:UserSessionsByMachines ID="UserSessionsByMachines1" runat="server" />
</asp:Content>
