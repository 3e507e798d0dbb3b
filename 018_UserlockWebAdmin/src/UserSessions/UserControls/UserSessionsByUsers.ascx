<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserControls.UserSessionsByUsers" %>
<asp:HiddenField ID="LocalAccountResourceValue" runat="server" />
<dxe:ASPxButton ID="ASPxButtonDisplayHistory" runat="server" ClientVisible="false" OnCommand="ASPxButtonDisplayHistory_Command" />
<dxe:ASPxCheckBox ID="CheckIfSelectAllDone" runat="server" ClientVisible="false" />
<table class="gridLayout">
    <tr>
        <td id="orgaUnitMargin" runat="server" valign="top">
            <asp:Literal ID="OUTitle" runat="server" />
            <dxwtl:ASPxTreeList ID="UnitTreeList" runat="server" OnHtmlDataCellPrepared="UnitTreeList_HtmlDataCellPrepared">
                <Settings ShowColumnHeaders="false" />
                <Columns>
                    <dxwtl:TreeListDataColumn FieldName="Name">
                        <DataCellTemplate>
                            <dxe:ASPxImage ID="NodeImage" runat="server" />
                            <asp:Literal ID="NodeText" runat="server" />
                        </DataCellTemplate>
                    </dxwtl:TreeListDataColumn>
                </Columns>
            </dxwtl:ASPxTreeList>
        </td>
        <td id="orgaUnitMarginBis" runat="server"></td>
        <td valign="top">
            <dxwgv:ASPxGridView ID="UserSessionGridView" runat="server" ClientInstanceName="grid" DataSourceID="ObjectDataSource1" KeyFieldName="SessionUniversalKeyName"
                OnHtmlRowPrepared="ASPxGridView1_HtmlRowPrepared" OnHtmlDataCellPrepared="UserSessionGridView_HtmlDataCellPrepared"
                OnHtmlCommandCellPrepared="UserSessionGridView_HtmlCommandCellPrepared" OnPageIndexChanged="UserSessionGridView_PageIndexChanged"
                OnCustomColumnDisplayText="UserSessionGridView_CustomColumnDisplayText">
                <ClientSideEvents SelectionChanged="function(s, e) { ulSessionSelectionChanged(s); }" />
                <Columns>
                    <dxwgv:GridViewCommandColumn Name="colActions"><ClearFilterButton Visible="true" /></dxwgv:GridViewCommandColumn>
                    <dxwgv:GridViewDataColumn FieldName="DisplayName" />
                    <dxwgv:GridViewDataColumn FieldName="UserName" />
                    <dxwgv:GridViewDataColumn FieldName="SessionCount" />
                    <dxwgv:GridViewCommandColumn Name="colCheckBoxSession" ShowSelectCheckbox="true" />
                    <dxwgv:GridViewDataColumn FieldName="SessionDisplayName" Name="colSessionDisplayName" />
                    <dxwgv:GridViewDataColumn FieldName="IsLockedOrDisconnected" />
                    <dxwgv:GridViewDataColumn FieldName="SessionType" Name="colSessionType" />
                    <dxwgv:GridViewDataColumn FieldName="LastLogonDate" />
                    <dxwgv:GridViewDataColumn FieldName="LastLoggedOnWorkstation" />
                    <dxwgv:GridViewDataColumn FieldName="LastLogoffDate" />
                    <dxwgv:GridViewDataColumn FieldName="LastLoggedOffWorkstation" />
                    <dxwgv:GridViewDataColumn FieldName="SessionKeyName" />
                    <dxwgv:GridViewDataColumn FieldName="Ou" />
                </Columns>
            </dxwgv:ASPxGridView>
        </td>
    </tr>
</table>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.UserSessions.UserControls.UserSessionsByUsers+UserSessionsHelper"
    SelectMethod="GetData" OnObjectCreating="ObjectDataSource1_ObjectCreating" />
