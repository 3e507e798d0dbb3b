<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserControls.UserSessionDefault" %>
<%@ Register TagPrefix="uc" TagName="GridviewOptions" Src="~/Controls/GridviewOptions.ascx" %>
<%@ Register TagPrefix="uc" TagName="ExportList" Src="~/Controls/ExportList.ascx" %>
<h1><asp:Label ID="LabelUserSessions" runat="server" /></h1>
<dxe:ASPxRadioButton ID="ViewByUsersRadio" runat="server" GroupName="ViewBy" AutoPostBack="true" OnCheckedChanged="ViewByRadio_CheckedChanged" />
<dxe:ASPxRadioButton ID="ViewByMachinesRadio" runat="server" GroupName="ViewBy" AutoPostBack="true" OnCheckedChanged="ViewByRadio_CheckedChanged" />
<script type="text/javascript">
    // The row actions follow the selection of the grid shown.
    function ulSessionSelectionChanged(grid) {
        var selected = grid.GetSelectedRowCount() > 0;
        CloseButton.SetEnabled(selected); LockButton.SetEnabled(selected); ResetButton.SetEnabled(selected); SendPopupButton.SetEnabled(selected);
    }
</script>
<div class="toolbar">
    <dxe:ASPxButton ID="CloseButton" runat="server" ClientInstanceName="CloseButton" OnClick="CloseButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="LockButton" runat="server" ClientInstanceName="LockButton" OnClick="LockButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="ResetButton" runat="server" ClientInstanceName="ResetButton" OnClick="ResetButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="SendPopupButton" runat="server" ClientInstanceName="SendPopupButton" AutoPostBack="false">
        <ClientSideEvents Click="function(s, e) { SendPopupSession.Show(); }" />
    </dxe:ASPxButton>
    <uc:ExportList ID="ExportList1" runat="server" GridView="UserSessionGridView" />
</div>
<uc:GridviewOptions ID="GridviewOptions1" runat="server" />
<dxe:ASPxComboBox ID="SessionFilterComboBox" runat="server" AutoPostBack="true" OnSelectedIndexChanged="SessionFilterComboBox_SelectedIndexChanged">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
        <dxe:ListEditItem Value="2" />
        <dxe:ListEditItem Value="3" />
        <dxe:ListEditItem Value="4" />
    </Items>
</dxe:ASPxComboBox>
<dxe:ASPxButton ID="TreeButton" runat="server" Text="DisplayADTree" OnClick="TreeButton_Click" />
<dxpc:ASPxPopupControl ID="SendPopupSession" runat="server" ClientInstanceName="SendPopupSession" Modal="true">
    <ContentCollection>
        <dxpc:PopupControlContentControl ID="PopupControlContentControl2" runat="server">
            <dxe:ASPxCheckBox ID="CheckBoxTitle" runat="server" ClientInstanceName="CheckBoxTitle">
                <ClientSideEvents CheckedChanged="function(s, e) { TextBoxTitle.SetVisible(s.GetChecked()); }" />
            </dxe:ASPxCheckBox>
            <dxe:ASPxTextBox ID="TextBoxTitle" runat="server" ClientInstanceName="TextBoxTitle" /><br />
            <asp:Label ID="LabelMessage" runat="server" /><br />
            <dxe:ASPxMemo ID="MemoMessage" runat="server" /><br />
            <dxe:ASPxButton ID="ButtonOk" runat="server" OnClick="SendPopupButton_Click" PostBackUrl="~/PopupInstall.aspx">
                <ClientSideEvents Click="function(s, e) { ulNewWindow(); SendPopupSession.Hide(); }" />
            </dxe:ASPxButton>
            <dxe:ASPxButton ID="ButtonCancel" runat="server" AutoPostBack="false">
                <ClientSideEvents Click="function(s, e) { SendPopupSession.Hide(); }" />
            </dxe:ASPxButton>
        </dxpc:PopupControlContentControl>
    </ContentCollection>
</dxpc:ASPxPopupControl>
