<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.ProtectedAccountGeneralSection" %>
<%@ Register TagPrefix="uc" TagName="SessionTypesEditControl" Src="~/Controls/SessionTypesEditControl.ascx" %>
<dxe:ASPxLabel ID="labelControlAccountName" runat="server" />
<dxe:ASPxTextBox ID="textEditAccountName" runat="server" />
<h3><asp:Label ID="LabelNbSessions" runat="server" /></h3>
<table>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditAllowedInteractiveSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditAllowedInteractiveSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditAllowedWorkstationSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditAllowedWorkstationSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditAllowedTerminalSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditAllowedTerminalSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditAllowedRASSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditAllowedRASSessions" runat="server" /></td>
    </tr>
    <tr>
        <td><dxe:ASPxCheckBox ID="checkEditAllowedIisSessions" runat="server" /></td>
        <td><dxe:ASPxTextBox ID="textEditAllowedIisSessions" runat="server" /></td>
    </tr>
</table>
<h3><asp:Label ID="LabelCustomSessionsLimit" runat="server" /></h3>
<dxwgv:ASPxGridView ID="SessionLimitsGrid" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="Name"
    OnRowInserting="SessionLimitsGrid_RowInserting" OnRowUpdating="SessionLimitsGrid_RowUpdating"
    OnRowValidating="SessionLimitsGrid_RowValidating" OnHtmlEditFormCreated="SessionLimitsGrid_HtmlEditFormCreated">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" />
        <dxwgv:GridViewDataColumn FieldName="Maximum" />
    </Columns>
    <Templates>
        <EditForm>
            <uc:SessionTypesEditControl ID="SessionTypesEditControlLimit" runat="server" SessionTypes='<%# Eval("SessionTypes") %>' /><br />
            <dxe:ASPxLabel ID="ASPxLabelMax" runat="server" />
            <dxe:ASPxTextBox ID="MaximumTextBox" runat="server" Text='<%# Eval("Maximum") %>' />
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.ProtectedAccountGeneralSection+CustomLimitsHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSource1_ObjectCreating" />
<dxe:ASPxCheckBox ID="checkEditAllowLogoffPrevious" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditWelcomeMessage" runat="server" />
