<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserControls.ConsumedTimeSection" %>
<dxwgv:ASPxGridView ID="ConsumedTimeGridView" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="SessionType"
    OnHtmlRowPrepared="ConsumedTimeGridView_HtmlRowPrepared" OnRowUpdating="ConsumedTimeGridView_RowUpdating"
    OnHtmlEditFormCreated="ConsumedTimeGridView_HtmlEditFormCreated">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <EditButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="SessionType" Name="colSessions" />
        <dxwgv:GridViewDataColumn FieldName="Day" Name="colDay" />
        <dxwgv:GridViewDataColumn FieldName="Week" Name="colWeek" />
        <dxwgv:GridViewDataColumn FieldName="Month" Name="colMonth" />
        <dxwgv:GridViewDataColumn FieldName="Quarter" Name="colQuarter" />
        <dxwgv:GridViewDataColumn FieldName="Semester" Name="colSemester" />
        <dxwgv:GridViewDataColumn FieldName="Year" Name="colYear" />
    </Columns>
    <Templates>
        <EditForm>
            <dxe:ASPxLabel ID="labelSessionType" runat="server" />
            <dxe:ASPxLabel ID="SessionTypeValue" runat="server" Text='<%# Eval("SessionType") %>' OnDataBinding="ASPxText_DataBinding" /><br />
            <dxe:ASPxComboBox ID="comboBoxDecreaseTime" runat="server" SelectedIndex="0">
                <Items>
                    <dxe:ListEditItem Value="0" />
                    <dxe:ListEditItem Value="1" />
                </Items>
            </dxe:ASPxComboBox><br />
            <dxe:ASPxLabel ID="labelTimeQuota" runat="server" />
            <dxe:ASPxSpinEdit ID="spinEditHour" runat="server" NumberType="Integer" />
            <dxe:ASPxSpinEdit ID="spinEditMinute" runat="server" NumberType="Integer" />
            <table>
                <tr>
                    <td><dxe:ASPxCheckBox ID="checkEditDay" runat="server" Text='<%# Eval("Day") %>' OnDataBinding="ASPxText_DataBinding" /></td>
                    <td><dxe:ASPxLabel ID="LabelDay" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxCheckBox ID="checkEditWeek" runat="server" Text='<%# Eval("Week") %>' OnDataBinding="ASPxText_DataBinding" /></td>
                    <td><dxe:ASPxLabel ID="LabelWeek" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxCheckBox ID="checkEditMonth" runat="server" Text='<%# Eval("Month") %>' OnDataBinding="ASPxText_DataBinding" /></td>
                    <td><dxe:ASPxLabel ID="LabelMonth" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxCheckBox ID="checkEditQuarter" runat="server" Text='<%# Eval("Quarter") %>' OnDataBinding="ASPxText_DataBinding" /></td>
                    <td><dxe:ASPxLabel ID="LabelQuarter" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxCheckBox ID="checkEditSemester" runat="server" Text='<%# Eval("Semester") %>' OnDataBinding="ASPxText_DataBinding" /></td>
                    <td><dxe:ASPxLabel ID="LabelSemester" runat="server" /></td>
                </tr>
                <tr>
                    <td><dxe:ASPxCheckBox ID="checkEditYear" runat="server" Text='<%# Eval("Year") %>' OnDataBinding="ASPxText_DataBinding" /></td>
                    <td><dxe:ASPxLabel ID="LabelYear" runat="server" /></td>
                </tr>
            </table>
            <dxp:ASPxPanel ID="panelConfirm" runat="server">
                <dxe:ASPxCheckBox ID="checkBoxConfirm" runat="server" />
            </dxp:ASPxPanel>
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.UserSessions.UserControls.ConsumedTimeSection+ConsumedTimeHelper"
    SelectMethod="GetData" UpdateMethod="Update" OnObjectCreating="ObjectDataSource1_ObjectCreating"
    OnUpdating="ConsumedTimeGridView_OnUpdating" />
