<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.DashboardSection" %>
<dxe:ASPxCheckBox ID="UserStatisticsCheckbox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="SessionStatisticsCheckbox" runat="server" Checked="true" /><br />
<dxe:ASPxCheckBox ID="MachineStatisticsCheckbox" runat="server" /><br />
<dxe:ASPxCheckBox ID="AgentDistributionStatisticsCheckbox" runat="server" />
