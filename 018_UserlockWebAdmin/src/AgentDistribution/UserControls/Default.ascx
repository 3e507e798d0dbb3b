<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.UserControls.Default" %>
<%@ Register TagPrefix="uc" TagName="GridviewOptions" Src="~/Controls/GridviewOptions.ascx" %>
<%@ Register TagPrefix="uc" TagName="ExportList" Src="~/Controls/ExportList.ascx" %>
<h1><asp:Label ID="LabelAgentDistribution" runat="server" /></h1>
<dxe:ASPxLabel ID="AutomaticModeLabel" runat="server" />
<dxe:ASPxButton ID="AutomaticModeButton" runat="server" OnClick="AutomaticModeButton_Click" />
<div class="toolbar">
    <dxe:ASPxButton ID="InstallAgentButton" runat="server" ClientInstanceName="InstallAgentButton" OnClick="InstallAgentButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="UninstallAgentButton" runat="server" ClientInstanceName="UninstallAgentButton" OnClick="UninstallAgentButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="RestartButton" runat="server" ClientInstanceName="RestartButton" OnClick="RestartButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="ShutdownButton" runat="server" ClientInstanceName="ShutdownButton" OnClick="ShutdownButton_Click" PostBackUrl="~/PopupInstall.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <dxe:ASPxButton ID="PropertiesButton" runat="server" PostBackUrl="~/AgentDistribution/Properties.aspx">
        <ClientSideEvents Click="function(s, e) { ulNewWindow(); }" />
    </dxe:ASPxButton>
    <uc:ExportList ID="ExportList1" runat="server" GridView="AgentDistributionGrid" />
</div>
<uc:GridviewOptions ID="GridviewOptions1" runat="server" />
<dxe:ASPxComboBox ID="FilterComboBox" runat="server" AutoPostBack="true" SelectedIndex="0" OnSelectedIndexChanged="FilterComboBox_SelectedIndexChanged">
    <Items>
        <dxe:ListEditItem Value="0" />
        <dxe:ListEditItem Value="1" />
        <dxe:ListEditItem Value="2" />
        <dxe:ListEditItem Value="3" />
    </Items>
</dxe:ASPxComboBox>
<dxe:ASPxButton ID="TreeButton" runat="server" Text="DisplayADTree" OnClick="TreeButton_Click" />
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
            <dxwgv:ASPxGridView ID="AgentDistributionGrid" runat="server" ClientInstanceName="grid" DataSourceID="ObjectDataSource1" KeyFieldName="KeyName"
                OnHtmlDataCellPrepared="AgentDistributionGrid_HtmlDataCellPrepared" OnHtmlCommandCellPrepared="AgentDistributionGrid_HtmlCommandCellPrepared"
                OnHtmlRowPrepared="AgentDistributionGrid_HtmlRowPrepared" OnPageIndexChanged="AgentDistributionGrid_PageIndexChanged"
                OnCustomColumnDisplayText="AgentDistributionGrid_CustomColumnDisplayText">
                <ClientSideEvents SelectionChanged="function(s, e) { var selected = s.GetSelectedRowCount() > 0; InstallAgentButton.SetEnabled(selected);
                    UninstallAgentButton.SetEnabled(selected); RestartButton.SetEnabled(selected); ShutdownButton.SetEnabled(selected); }" />
                <Columns>
                    <dxwgv:GridViewCommandColumn ShowSelectCheckbox="true">
                        <ClearFilterButton Visible="true" />
                    </dxwgv:GridViewCommandColumn>
                    <dxwgv:GridViewDataColumn FieldName="MachineName" />
                    <dxwgv:GridViewDataColumn FieldName="AgentType" />
                    <dxwgv:GridViewDataColumn FieldName="AgentStatus" />
                    <dxwgv:GridViewDataColumn FieldName="AgentVersion" />
                    <dxwgv:GridViewDataColumn FieldName="LastCheckTime" />
                    <dxwgv:GridViewDataColumn FieldName="LastCheckStatus" />
                    <dxwgv:GridViewDataColumn FieldName="Roles" Name="IsServer" />
                    <dxwgv:GridViewDataColumn FieldName="OrganisationalUnit" />
                    <dxwgv:GridViewDataColumn FieldName="LastSuccess" />
                </Columns>
            </dxwgv:ASPxGridView>
        </td>
    </tr>
</table>
<asp:ObjectDataSource ID="ObjectDataSource1" runat="server"
    TypeName="UserlockWebAdmin.AgentDistribution.UserControls.Default+AgentDistributionHelper"
    SelectMethod="GetMachineData" OnObjectCreating="ObjectDataSource1_ObjectCreating" />
