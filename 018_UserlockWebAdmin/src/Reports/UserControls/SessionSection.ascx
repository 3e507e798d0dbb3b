<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.SessionSection" %>
<%@ Register TagPrefix="uc" TagName="SessionTypesEditControl" Src="~/Controls/SessionTypesEditControl.ascx" %>
<h3><asp:Label ID="SessionFilterLabel" runat="server" /></h3>
<dxe:ASPxCheckBox ID="FullSessionCheckBox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="LogonWithoutLogoffCheckBox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="LogonDeniedCheckBox" runat="server" /><br />
<dxe:ASPxCheckBox ID="LogoffWithoutLogonCheckBox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="LogonDeniedUserLockCheckBox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="LogonDeniedWindowsCheckBox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="SubSessionCheckBox" runat="server" Checked="true" /><br />
<uc:SessionTypesEditControl ID="SessionTypesEditControl1" runat="server" />
