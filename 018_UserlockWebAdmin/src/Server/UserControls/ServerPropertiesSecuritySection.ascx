<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.ServerPropertiesSecuritySection" %>
<dxwgv:ASPxGridView ID="PermissionsGridView" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="AccountName"
    OnRowUpdating="PermissionsGridView_RowUpdating" OnRowInserting="PermissionsGridView_RowInserting"
    OnHtmlRowPrepared="PermissionsGridView_HtmlRowPrepared" OnHtmlEditFormCreated="PermissionsGridView_HtmlEditFormCreated">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="AccountName" />
        <dxwgv:GridViewDataColumn FieldName="AllowedRights" />
        <dxwgv:GridViewDataColumn FieldName="DeniedRights" />
    </Columns>
    <Templates>
        <EditForm>
            <table>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelDisplayName" runat="server" /></td>
                    <td colspan="2"><dxe:ASPxTextBox ID="DisplayNameEdit" runat="server" Value='<%# Eval("AccountName") %>' OnDataBinding="DisplayNameEdit_DataBinding" /></td>
                </tr>
                <tr>
                    <td></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelAllow" runat="server" /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelDeny" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelProtectedAccount" runat="server" /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditProtectedAccountAllow" runat="server" Value='<%# Eval("AllowProtectedAccounts") %>' /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditProtectedAccountDeny" runat="server" Value='<%# Eval("DenyProtectedAccounts") %>' /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelMessages" runat="server" /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditCustomMessagesAllow" runat="server" Value='<%# Eval("AllowMessages") %>' /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditCustomMessagesDeny" runat="server" Value='<%# Eval("DenyMessages") %>' /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelUserSessions" runat="server" /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditUserSessionsAllow" runat="server" Value='<%# Eval("AllowUserSessions") %>' /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditUserSessionsDeny" runat="server" Value='<%# Eval("DenyUserSessions") %>' /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelAgentDistribution" runat="server" /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditAgentDistributionAllow" runat="server" Value='<%# Eval("AllowAgentDistribution") %>' /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditAgentDistributionDeny" runat="server" Value='<%# Eval("DenyAgentDistribution") %>' /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelServerProperties" runat="server" /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditServerPropertiesAllow" runat="server" Value='<%# Eval("AllowServerProperties") %>' /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditServerPropertiesDeny" runat="server" Value='<%# Eval("DenyServerProperties") %>' /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelPermissions" runat="server" /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditPermissionsAllow" runat="server" Value='<%# Eval("AllowPermissions") %>' /></td>
                    <td><dxe:ASPxCheckBox ID="checkEditPermissionsDeny" runat="server" Value='<%# Eval("DenyPermissions") %>' /></td>
                </tr>
            </table>
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.Server.UserControls.ServerPropertiesSecuritySection+SecurityHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSource1_ObjectCreating" />
