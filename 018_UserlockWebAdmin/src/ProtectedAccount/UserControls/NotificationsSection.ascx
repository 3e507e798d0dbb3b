<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.NotificationsSection" %>
<h3><asp:Label ID="LabelPopup" runat="server" /></h3>
<dxe:ASPxLabel ID="labelControlRecipientPopup" runat="server" />
<dxe:ASPxTextBox ID="textEditRecipientPopup" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditPopupLogon" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditPopupLogoff" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditPopupRefusedLogon" runat="server" />
<h3><asp:Label ID="LabelEmail" runat="server" /></h3>
<dxe:ASPxLabel ID="labelControlRecipientEmail" runat="server" />
<dxe:ASPxTextBox ID="textEditRecipientEmail" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditEmailLogon" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditEmailLogoff" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditEmailRefusedLogon" runat="server" />
