<%@ Page Language="C#" MasterPageFile="~/UserlockMaster.Master" AutoEventWireup="true" Inherits="UserlockWebAdmin.Message.MessagesDefault" %>
<%@ Register TagPrefix="uc" TagName="MessagesDefault" Src="~/Message/UserControls/MessagesDefault.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:MessagesDefault ID="MessagesDefault1" runat="server" />
</asp:Content>
