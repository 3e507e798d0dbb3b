<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserControls.EffectiveTimeQuotasSection" %>
<dxwgv:ASPxGridView ID="EffectiveTimeGridView" runat="server" DataSourceID="ObjectDataSource1" OnHtmlRowPrepared="EffectiveTimeGridView_HtmlRowPrepared">
    <Columns>
        <dxwgv:GridViewDataColumn FieldName="SessionTypes" Name="colSessions" />
        <dxwgv:GridViewDataColumn FieldName="Periodicity" Name="colPeriodicity" />
        <dxwgv:GridViewDataColumn FieldName="TimeLength" Name="colTimeLength" />
        <dxwgv:GridViewDataColumn FieldName="TimeLeft" Name="colTimeLeft" />
    </Columns>
</dxwgv:ASPxGridView>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.UserSessions.UserControls.EffectiveTimeQuotasSection+EffectiveTimeQuotasHelper"
    SelectMethod="GetData" OnObjectCreating="ObjectDataSource1_ObjectCreating" />
