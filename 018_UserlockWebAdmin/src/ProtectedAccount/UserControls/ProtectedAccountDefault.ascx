<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.ProtectedAccountDefault" %>
<%@ Register TagPrefix="uc" TagName="GridviewOptions" Src="~/Controls/GridviewOptions.ascx" %>
<%@ Register TagPrefix="uc" TagName="ExportList" Src="~/Controls/ExportList.ascx" %>
<script type="text/javascript">
    // The Properties button opens the properties of the one ticked account, and follows the ticks.
    function ulSelectedAccount() { var box = document.querySelector('#' + grid.id + ' input[data-dxsel="1"]:checked'); return box ? box.value : ''; }
</script>
<h1><asp:Label ID="LabelProtectedAccounts" runat="server" /></h1>
<div class="toolbar">
    <dxe:ASPxButton ID="PropertiesButton" runat="server" ClientInstanceName="PropertiesButton" PostBackUrl="~/ProtectedAccount/Properties.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); document.forms[0].__EVENTARGUMENT.value = ulSelectedAccount(); }" />
    </dxe:ASPxButton>
    <uc:ExportList ID="ExportList1" runat="server" GridView="ProtectedAccountGridView" />
</div>
<uc:GridviewOptions ID="GridviewOptions1" runat="server" />
<dxe:ASPxButton ID="ASPxButtonDisplayProperties" runat="server" ClientVisible="false" />
<dxwgv:ASPxGridView ID="ProtectedAccountGridView" runat="server" ClientInstanceName="grid" DataSourceID="ObjectDataSource1" KeyFieldName="AccountName"
    OnHtmlRowPrepared="ProtectedAccountGridView_HtmlRowPrepared" OnRowInserting="ProtectedAccountGridView_RowInserting"
    OnHtmlCommandCellPrepared="ProtectedAccountGridView_HtmlCommandCellPrepared" OnHtmlDataCellPrepared="ProtectedAccountGridView_HtmlDataCellPrepared"
    OnCustomErrorText="ProtectedAccountGridView_CustomErrorText" OnRowDeleting="ProtectedAccountGridView_RowDeleting"
    OnHtmlEditFormCreated="ProtectedAccountGridView_HtmlEditFormCreated">
    <ClientSideEvents SelectionChanged="function(s, e) { PropertiesButton.SetEnabled(s.GetSelectedRowCount() == 1); }" />
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn Name="colActions" ShowSelectCheckbox="true">
            <NewButton Visible="true" />
            <DeleteButton Visible="true" />
            <ClearFilterButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="AccountName" />
        <dxwgv:GridViewDataColumn FieldName="NbConcurrentLogins" />
        <dxwgv:GridViewDataColumn FieldName="NbConcurrentWorkstations" />
        <dxwgv:GridViewDataColumn FieldName="NbConcurrentTerminals" />
        <dxwgv:GridViewDataColumn FieldName="RasNbConcurrent" />
        <dxwgv:GridViewDataColumn FieldName="PopupRecipient" />
        <dxwgv:GridViewDataColumn FieldName="EmailRecipient" />
        <dxwgv:GridViewDataColumn FieldName="PopupLoginNotification" />
        <dxwgv:GridViewDataColumn FieldName="EmailLoginNotification" />
        <dxwgv:GridViewDataColumn FieldName="PopupLogoffNotification" />
        <dxwgv:GridViewDataColumn FieldName="EmailLogoffNotification" />
    </Columns>
    <Templates>
        <EditForm>
            <table>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelAccountName" runat="server" /></td>
                    <td><dxe:ASPxTextBox ID="AccountNameTextBox" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelAccountType" runat="server" /></td>
                    <td>
                        <dxe:ASPxRadioButton ID="UserAccountRadio" runat="server" GroupName="AccountType" Checked="true" />
                        <dxe:ASPxRadioButton ID="GroupAccountRadio" runat="server" GroupName="AccountType" />
                        <dxe:ASPxRadioButton ID="OuAccountRadio" runat="server" GroupName="AccountType" />
                    </td>
                </tr>
            </table>
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.ProtectedAccountDefault+ProtectedAccountsHelper"
    SelectMethod="GetData" InsertMethod="Insert" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSource1_ObjectCreating" OnInserted="ObjectDataSource1_Inserted" />
