<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Server.UserControls.ServerPage" %>
<h1><asp:Label ID="ServerNameLabel" runat="server" /></h1>
<p><asp:Label ID="LabelWelcomULWebConsole" runat="server" /></p>
<p><asp:Label ID="LabelWelcomULWebConsole1" runat="server" /></p>
<p><asp:Label ID="LabelWelcomULWebConsole2" runat="server" /></p>
<p><asp:Label ID="LabelWelcomULWebConsole3" runat="server" /></p>
<p><asp:Label ID="LabelWelcomULWebConsole4" runat="server" /></p>
<p><dxe:ASPxImage ID="ASPxImage1" runat="server" />
    <asp:Label ID="LabelWelcomULWebConsole5" runat="server" /></p>
<p><dxe:ASPxImage ID="ASPxImage2" runat="server" />
    <asp:Label ID="LabelWelcomULWebConsole6" runat="server" /></p>
<dxe:ASPxImage ID="ASPxImage3" runat="server" />
<table id="TableDashboard" runat="server">
    <tr>
        <td><dxchartsui:WebChartControl ID="WebChartControlUserStatistic" runat="server" Width="400px" Height="250px" /></td>
        <td><dxchartsui:WebChartControl ID="WebChartControlSessionStatistic" runat="server" Width="400px" Height="250px" /></td>
    </tr>
    <tr>
        <td><dxchartsui:WebChartControl ID="WebChartControlMachineStatistic" runat="server" Width="400px" Height="250px" /></td>
        <td><dxchartsui:WebChartControl ID="WebChartControlAgentStatistic" runat="server" Width="400px" Height="250px" /></td>
    </tr>
</table>
