<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.Reports.UserControls.RasSessionHistoryReport" %>
