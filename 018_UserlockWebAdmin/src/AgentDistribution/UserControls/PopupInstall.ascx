<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.UserControls.PopupInstall" %>
<asp:Panel ID="Panel1" runat="server" />
<dxcb:ASPxCallback ID="ASPxCallback1" runat="server" ClientInstanceName="ASPxCallback1" OnCallback="ASPxCallback1_Callback">
    <ClientSideEvents CallbackComplete="function(s, e) { ulRowDone(e.parameter, e.result); }"
        CallbackError="function(s, e) { e.handled = true; ulRowFailed(e.message); }" />
</dxcb:ASPxCallback>
<script type="text/javascript">
    // One callback per row (row0, row1 ...), in turn: an item action answers the row's status, a report
    // answers the address of its PDF.
    var ulRow;
    function ulRunRow(index) {
        ulRow = index;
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
    // A row the code refuses shows the code's message, and the next row goes on.
    function ulRowFailed(message) {
        var row = document.getElementById('row' + ulRow), text = document.createElement('div');
        text.style.cssText = 'font-size:11px;width:250px;padding:5px;';
        text.textContent = message;
        row.innerHTML = '';
        row.appendChild(text);
        window.setTimeout(function () { ulRunRow(ulRow + 1); }, 0);
    }
    window.addEventListener('load', function () { ulRunRow(0); });
</script>
