<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.HoursSection" %>
<%@ Register TagPrefix="uc" TagName="SessionTypesEditControl" Src="~/Controls/SessionTypesEditControl.ascx" %>
<h3><asp:Label ID="LabelTypePermission" runat="server" /></h3>
<dxe:ASPxComboBox ID="comboBoxEditTypePermission" runat="server">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
    </Items>
</dxe:ASPxComboBox>
<dxwgv:ASPxGridView ID="gridControlHours" runat="server" DataSourceID="ObjectDataSourceTimeFrames" KeyFieldName="Name"
    OnHtmlDataCellPrepared="gridControlHours_HtmlDataCellPrepared" OnHtmlEditFormCreated="gridControlHours_HtmlEditFormCreated"
    OnRowInserting="gridControlHours_RowInserting" OnRowUpdating="gridControlHours_RowUpdating" OnRowValidating="gridControlHours_RowValidating">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="MinutesFrom" />
        <dxwgv:GridViewDataColumn FieldName="MinutesTo" />
        <dxwgv:GridViewDataColumn FieldName="Monday" />
        <dxwgv:GridViewDataColumn FieldName="Tuesday" />
        <dxwgv:GridViewDataColumn FieldName="Wednesday" />
        <dxwgv:GridViewDataColumn FieldName="Thursday" />
        <dxwgv:GridViewDataColumn FieldName="Friday" />
        <dxwgv:GridViewDataColumn FieldName="Saturday" />
        <dxwgv:GridViewDataColumn FieldName="Sunday" />
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" />
    </Columns>
    <Templates>
        <EditForm>
            <dxe:ASPxLabel ID="ASPxLabelBegin" runat="server" />
            <dxe:ASPxTextBox ID="MinutesFrom" runat="server" ClientVisible="false" Value='<%# Eval("MinutesFrom") %>' />
            <dxe:ASPxComboBox ID="beginHoursComboBox" runat="server" />
            <dxe:ASPxComboBox ID="beginMinutesComboBox" runat="server" />
            <dxe:ASPxComboBox ID="beginAmPmComboBox" runat="server" OnDataBinding="MinutesFrom_DataBinding">
                <Items>
                    <dxe:ListEditItem Text="AM" Value="AM" />
                    <dxe:ListEditItem Text="PM" Value="PM" />
                </Items>
            </dxe:ASPxComboBox><br />
            <dxe:ASPxLabel ID="ASPxLabelEnd" runat="server" />
            <dxe:ASPxTextBox ID="MinutesTo" runat="server" ClientVisible="false" Value='<%# Eval("MinutesTo") %>' />
            <dxe:ASPxComboBox ID="endHoursComboBox" runat="server" />
            <dxe:ASPxComboBox ID="endMinutesComboBox" runat="server" />
            <dxe:ASPxComboBox ID="endAmPmComboBox" runat="server" OnDataBinding="MinutesTo_DataBinding">
                <Items>
                    <dxe:ListEditItem Text="AM" Value="AM" />
                    <dxe:ListEditItem Text="PM" Value="PM" />
                </Items>
            </dxe:ASPxComboBox><br />
            <table>
                <tr>
                    <td><dxe:ASPxLabel ID="ASPxLabelMo" runat="server" /><br /><dxe:ASPxCheckBox ID="MondayCheckBox" runat="server" Value='<%# Eval("Monday") %>' /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelTu" runat="server" /><br /><dxe:ASPxCheckBox ID="TuesdayCheckBox" runat="server" Value='<%# Eval("Tuesday") %>' /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelWe" runat="server" /><br /><dxe:ASPxCheckBox ID="WednesdayCheckBox" runat="server" Value='<%# Eval("Wednesday") %>' /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelTh" runat="server" /><br /><dxe:ASPxCheckBox ID="ThursdayCheckBox" runat="server" Value='<%# Eval("Thursday") %>' /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelFr" runat="server" /><br /><dxe:ASPxCheckBox ID="FridayCheckBox" runat="server" Value='<%# Eval("Friday") %>' /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelSa" runat="server" /><br /><dxe:ASPxCheckBox ID="SaturdayCheckBox" runat="server" Value='<%# Eval("Saturday") %>' /></td>
                    <td><dxe:ASPxLabel ID="ASPxLabelSu" runat="server" /><br /><dxe:ASPxCheckBox ID="SundayCheckBox" runat="server" Value='<%# Eval("Sunday") %>' /></td>
                </tr>
            </table>
            <uc:SessionTypesEditControl ID="SessionTypesEditControlHour" runat="server" SessionTypes='<%# Eval("SessionTypes") %>' />
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSourceTimeFrames" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.HoursSection+TimeFramesHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSourceTimeFrames_ObjectCreating">
    <InsertParameters>
        <asp:Parameter Name="name" Type="String" />
    </InsertParameters>
</asp:ObjectDataSource>
<dxe:ASPxLabel ID="labelControlOvertime" runat="server" />
<dxe:ASPxComboBox ID="comboBoxEditActionOvertime" runat="server">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
        <dxe:ListEditItem Value="2" />
    </Items>
</dxe:ASPxComboBox>
<h3><asp:Label ID="LabelSession" runat="server" /></h3>
<dxe:ASPxCheckBox ID="checkEditMaxSessionLength" runat="server" />
<dxe:ASPxTextBox ID="textEditMaxSessionLengthMin" runat="server" />
<dxe:ASPxLabel ID="labelControlMaxSessionLengthMin" runat="server" /><br />
<dxe:ASPxCheckBox ID="checkEditMaxInactivity" runat="server" />
<dxe:ASPxTextBox ID="textEditMaxInactivityMin" runat="server" />
<dxe:ASPxLabel ID="labelControlMaxInactivityMin" runat="server" /><br />
<dxe:ASPxLabel ID="labelControlLogoffTimeOut1" runat="server" />
<dxe:ASPxTextBox ID="textEditLogoffSettingMin" runat="server" />
<dxe:ASPxLabel ID="labelControlLogoffTimeOutMin" runat="server" />
<h3><asp:Label ID="LabeltimeQuotas" runat="server" /></h3>
<dxwgv:ASPxGridView ID="GridViewTimeQuotas" runat="server" DataSourceID="ObjectDataSourceTimeQuotas" KeyFieldName="Name"
    OnHtmlDataCellPrepared="GridViewTimeQuotas_HtmlDataCellPrepared" OnHtmlEditFormCreated="GridViewTimeQuotas_HtmlEditFormCreated"
    OnRowInserting="GridViewTimeQuotas_RowInserting" OnRowUpdating="GridViewTimeQuotas_RowUpdating" OnRowValidating="GridViewTimeQuotas_RowValidating">
    <SettingsEditing Mode="PopupEditForm" />
    <Columns>
        <dxwgv:GridViewCommandColumn>
            <NewButton Visible="true" />
            <EditButton Visible="true" />
            <DeleteButton Visible="true" />
        </dxwgv:GridViewCommandColumn>
        <dxwgv:GridViewDataColumn FieldName="Periodicity" Name="colPeriodicityText" />
        <dxwgv:GridViewDataColumn FieldName="MinutesFormated" />
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" />
    </Columns>
    <Templates>
        <EditForm>
            <dxe:ASPxLabel ID="LabelPeriodicity" runat="server" />
            <dxe:ASPxComboBox ID="comboBoxPeriodicity" runat="server" /><br />
            <dxe:ASPxLabel ID="labelTimeQuota" runat="server" />
            <dxe:ASPxSpinEdit ID="spinEditHour" runat="server" NumberType="Integer" />
            <dxe:ASPxSpinEdit ID="spinEditMinute" runat="server" NumberType="Integer" /><br />
            <uc:SessionTypesEditControl ID="SessionTypesEditControlQuota" runat="server" SessionTypes='<%# Eval("SessionTypes") %>' />
        </EditForm>
    </Templates>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSourceTimeQuotas" runat="server"
    TypeName="UserlockWebAdmin.ProtectedAccount.UserControls.HoursSection+TimeQuotasHelper"
    SelectMethod="GetData" InsertMethod="Insert" UpdateMethod="Update" DeleteMethod="Delete"
    OnObjectCreating="ObjectDataSourceTimeQuotas_ObjectCreating">
    <InsertParameters>
        <asp:Parameter Name="name" Type="String" />
    </InsertParameters>
</asp:ObjectDataSource>
<dxe:ASPxImage ID="WarningImage" runat="server" />
<dxe:ASPxLabel ID="labelNote" runat="server" />
