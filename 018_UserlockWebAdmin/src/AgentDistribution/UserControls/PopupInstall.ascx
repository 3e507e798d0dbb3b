<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.UserControls.PopupInstall" %>
<asp:Panel ID="Panel1" runat="server" />
<dxcb:ASPxCallback ID="ASPxCallback1" runat="server" ClientInstanceName="ASPxCallback1" OnCallback="ASPxCallback1_Callback">
    <ClientSideEvents CallbackComplete="function(s, e) { ulRowDone(e.parameter, e.result); }" />
</dxcb:ASPxCallback>
<script type="text/javascript">
    // One callback per row (row0, row1 ...), in turn: an item action answers the row's status, a report
    // answers the address of its PDF.
    function ulRunRow(index) {
        if (document.getElementById('row' + index)) ASPxCallback1.SendCallback(String(index));
    }
    function ulRowDone(index, result) {
        var row = document.getElementById('row' + index);
        if (result.charAt(0) != '<') {
            row.innerHTML = '<a href="' + result + '">' + result + '</a>';
            window.location = result;
            return;
        }
        row.innerHTML = result;
        // The next row's callback starts after this one has completed.
        window.setTimeout(function () { ulRunRow(parseInt(index, 10) + 1); }, 0);
    }
    window.addEventListener('load', function () { ulRunRow(0); });
</script>
