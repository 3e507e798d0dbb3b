<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Controls.ExportList" %>
<dxm:ASPxMenu ID="ASPxMenuExport" runat="server" OnItemClick="ASPxMenu1_ItemClick">
    <Items>
        <dxm:MenuItem>
            <Items>
                <dxm:MenuItem />
                <dxm:MenuItem />
                <dxm:MenuItem />
                <dxm:MenuItem />
            </Items>
        </dxm:MenuItem>
    </Items>
</dxm:ASPxMenu>
<dxwgve:ASPxGridViewExporter ID="GridViewExporter" runat="server" />
