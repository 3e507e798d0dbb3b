<%@ Page Language="C#" AutoEventWireup="true" Inherits="UserLockSysLocator._Default" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxEditors" TagPrefix="dxe" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxGridView" TagPrefix="dxwgv" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <dxe:ASPxImage ID="LogoImage" runat="server" />
        <h1><dxe:ASPxLabel ID="ASPxLabelTitle" runat="server" Text="Where are the users logged on?" /></h1>
        <p><dxe:ASPxLabel ID="ASPxLabelDescription" runat="server" Text="The computers of the network, their state and their sessions." /></p>
        <p>
            <dxe:ASPxLabel ID="ASPxLabelComputerCount" runat="server" Text="Computers:" />
            <dxe:ASPxLabel ID="ASPxLabelOnlineComputers" runat="server" Text="Online computers:" />
            <dxe:ASPxLabel ID="ASPxLabelSessionCount" runat="server" Text="Sessions:" />
        </p>
        <p>
            <dxe:ASPxComboBox ID="MachinesPerPage" runat="server" AutoPostBack="true" ValueType="System.Int32" SelectedIndex="1">
                <Items>
                    <dxe:ListEditItem Text="5" Value="5" />
                    <dxe:ListEditItem Text="10" Value="10" />
                    <dxe:ListEditItem Text="20" Value="20" />
                    <dxe:ListEditItem Text="50" Value="50" />
                    <dxe:ListEditItem Text="All" Value="-1" />
                </Items>
            </dxe:ASPxComboBox>
            <dxe:ASPxButton ID="ASPxButtonRefresh" runat="server" Text="Refresh" OnClick="ASPxButtonRefresh_Click" />
        </p>
        <dxwgv:ASPxGridView ID="ASPxGridViewMachines" runat="server" DataSourceID="ObjectDataSource1" KeyFieldName="MachineName"
            OnHtmlRowPrepared="ASPxGridViewMachines_HtmlRowPrepared" OnHtmlDataCellPrepared="ASPxGridViewMachines_HtmlDataCellPrepared">
            <Columns>
                <dxwgv:GridViewDataColumn FieldName="MachineName" Caption="Computer" />
                <dxwgv:GridViewDataColumn FieldName="Available" Caption="Available" />
                <dxwgv:GridViewDataColumn FieldName="SessionCount" Caption="Sessions" />
                <dxwgv:GridViewDataColumn FieldName="LastUser" Caption="Last user" />
                <dxwgv:GridViewDataColumn FieldName="LastMachineLogonTime" Caption="Last logon" />
                <dxwgv:GridViewDataColumn FieldName="LastMachineActivity" Caption="Last activity" />
                <dxwgv:GridViewDataColumn FieldName="IsWorkstation" Caption="Workstation" />
                <dxwgv:GridViewDataColumn FieldName="Ou" Caption="Organizational Unit" />
            </Columns>
        </dxwgv:ASPxGridView>
        <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="UserLockSysLocator._Default+ReportedMachinesHelper"
            SelectMethod="GetMachineData" OnObjectCreating="ObjectDataSource1_ObjectCreating" />
    </form>
</body>
</html>
