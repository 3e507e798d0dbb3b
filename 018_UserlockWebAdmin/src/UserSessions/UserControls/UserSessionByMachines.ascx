<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserControls.UserSessionsByMachines" %>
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
                OnHtmlRowPrepared="UserSessionGridView_HtmlRowPrepared" OnHtmlDataCellPrepared="UserSessionGridView_HtmlDataCellPrepared"
                OnHtmlCommandCellPrepared="UserSessionGridView_HtmlCommandCellPrepared" OnPageIndexChanged="UserSessionGridView_PageIndexChanged">
                <ClientSideEvents SelectionChanged="function(s, e) { ulSessionSelectionChanged(s); }" />
                <Columns>
                    <dxwgv:GridViewDataColumn FieldName="MachineName" />
                    <dxwgv:GridViewDataColumn FieldName="SessionCount" />
                    <dxwgv:GridViewCommandColumn Name="colCheckbox" ShowSelectCheckbox="true"><ClearFilterButton Visible="true" /></dxwgv:GridViewCommandColumn>
                    <dxwgv:GridViewDataColumn FieldName="SessionDisplayName" Name="colSessionDisplayName" />
                    <dxwgv:GridViewDataColumn FieldName="Building" />
                    <dxwgv:GridViewDataColumn FieldName="Room" />
                    <dxwgv:GridViewDataColumn FieldName="Ou" />
                    <dxwgv:GridViewDataColumn FieldName="LastUser" />
                </Columns>
            </dxwgv:ASPxGridView>
        </td>
    </tr>
</table>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.UserSessions.UserControls.UserSessionsByMachines+UserSessionsHelper"
    SelectMethod="GetMachineData" OnObjectCreating="ObjectDataSource1_ObjectCreating" />
