<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.WorkstationsSection" %>
<%@ Register TagPrefix="uc" TagName="SessionTypesEditControl" Src="~/Controls/SessionTypesEditControl.ascx" %>
<dxe:ASPxLabel ID="labelControlAllowAccount" runat="server" />
<dxe:ASPxComboBox ID="comboBoxEditLoggedOn" runat="server">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
    </Items>
</dxe:ASPxComboBox>
<dxwgv:ASPxGridView ID="GridWorkstation" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="Name"
    OnRowUpdating="GridWorkstation_RowUpdating" OnRowInserting="GridWorkstation_RowInserting" OnRowValidating="GridWorkstation_RowValidating" OnHtmlEditFormCreated="GridWorkstation_HtmlEditFormCreated">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="ComputerName" />
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" />
    </Columns>
    <Templates>
        <EditForm>
            <dxe:ASPxLabel ID="ComputerNameLabel" runat="server" />
            <dxe:ASPxTextBox ID="ComputerNameTextBox" runat="server" Text='<%# Eval("ComputerName") %>' /><br />
            <uc:SessionTypesEditControl ID="SessionTypesEditControlComputer" runat="server" SessionTypes='<%# Eval("SessionTypes") %>' />
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.WorkstationsSection+WorkstationHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSource1_ObjectCreating" />
<dxwgv:ASPxGridView ID="GridIpRange" runat="server" DataSourceID="ObjectDataSource2" KeyFieldName="Name"
    OnRowUpdating="GridIpRange_RowUpdating" OnRowInserting="GridIpRange_RowInserting" OnRowValidating="GridIpRange_RowValidating" OnHtmlEditFormCreated="GridIpRange_HtmlEditFormCreated">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="IpFrom" />
        <dxwgv:GridViewDataColumn FieldName="IpTo" />
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" />
    </Columns>
    <Templates>
        <EditForm>
            <dxe:ASPxLabel ID="IpFromlabel" runat="server" />
            <dxe:ASPxTextBox ID="IpFrom" runat="server" ClientVisible="false" Text='<%# Eval("IpFrom") %>' />
            <dxe:ASPxTextBox ID="IpFrom1" runat="server" Width="40px" />
            <dxe:ASPxTextBox ID="IpFrom2" runat="server" Width="40px" />
            <dxe:ASPxTextBox ID="IpFrom3" runat="server" Width="40px" />
            <dxe:ASPxTextBox ID="IpFrom4" runat="server" Width="40px" OnDataBinding="Ipfrom_DataBinding" />
            <br />
            <dxe:ASPxLabel ID="IpToLabel" runat="server" />
            <dxe:ASPxTextBox ID="IpTo" runat="server" ClientVisible="false" Text='<%# Eval("IpTo") %>' />
            <dxe:ASPxTextBox ID="IpTo1" runat="server" Width="40px" />
            <dxe:ASPxTextBox ID="IpTo2" runat="server" Width="40px" />
            <dxe:ASPxTextBox ID="IpTo3" runat="server" Width="40px" />
            <dxe:ASPxTextBox ID="IpTo4" runat="server" Width="40px" OnDataBinding="IpTo_DataBinding" />
            <br />
            <uc:SessionTypesEditControl ID="SessionTypesEditControlIP" runat="server" SessionTypes='<%# Eval("SessionTypes") %>' />
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource2" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.WorkstationsSection+IpRangeHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSource2_ObjectCreating" />
<dxwgv:ASPxGridView ID="GridViewOuRestrictions" runat="server" DataSourceID="ObjectDataSourceOuRestrictions" KeyFieldName="Name"
    OnRowUpdating="GridViewOuRestrictions_RowUpdating" OnRowInserting="GridViewOuRestrictions_RowInserting" OnRowValidating="GridViewOuRestrictions_RowValidating" OnHtmlEditFormCreated="GridViewOuRestrictions_HtmlEditFormCreated">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="DistinguishedName" />
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" />
    </Columns>
    <Templates>
        <EditForm>
            <dxe:ASPxLabel ID="LabelOrganizationalUnit" runat="server" />
            <dxe:ASPxTextBox ID="TextBoxDistinguishedName" runat="server" Text='<%# Eval("DistinguishedName") %>' /><br />
            <uc:SessionTypesEditControl ID="SessionTypesEditControlOuRestrictions" runat="server" SessionTypes='<%# Eval("SessionTypes") %>' />
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSourceOuRestrictions" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.WorkstationsSection+OuRestrictionsHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSourceOuRestrictions_ObjectCreating" />
