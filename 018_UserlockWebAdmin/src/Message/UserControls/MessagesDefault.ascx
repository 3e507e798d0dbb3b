<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Message.UserControls.MessagesDefault" %>
<%@ Register TagPrefix="uc" TagName="GridviewOptions" Src="~/Controls/GridviewOptions.ascx" %>
<%@ Register TagPrefix="uc" TagName="ExportList" Src="~/Controls/ExportList.ascx" %>
<h1><asp:Label ID="LabelMessages" runat="server" /></h1>
<div class="toolbar">
    <uc:ExportList ID="ExportList1" runat="server" GridView="MessageGridView" />
</div>
<uc:GridviewOptions ID="GridviewOptions1" runat="server" />
<dxwgv:ASPxGridView ID="MessageGridView" runat="server" ClientInstanceName="grid" DataSourceID="ObjectDataSource1" KeyFieldName="MessageId"
    OnRowUpdating="MessageGridView_RowUpdating" OnHtmlCommandCellPrepared="MessageGridView_HtmlCommandCellPrepared"
    OnHtmlDataCellPrepared="MessageGridView_HtmlDataCellPrepared" OnHtmlEditFormCreated="MessageGridView_HtmlEditFormCreated">
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <EditButton Visible="true" />
            <ClearFilterButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="MessageId" />
        <dxwgv:GridViewDataColumn FieldName="Value" />
    </Columns>
    <Templates>
        <EditForm>
            <dxp:ASPxPanel ID="EditPanel" runat="server">
                <dxe:ASPxLabel ID="ASPxLabelMessage" runat="server" /><br />
                <dxe:ASPxMemo ID="NewMessageValue" runat="server" Text='<%# Eval("Value") %>' />
            </dxp:ASPxPanel>
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<dxwgve:ASPxGridViewExporter ID="MessagesGridViewExporter" runat="server" GridViewID="MessageGridView" />
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.Message.UserControls.MessagesDefault+MessagesHelper"
    SelectMethod="GetData" UpdateMethod="Update" OnObjectCreating="ObjectDataSource1_ObjectCreating" />
