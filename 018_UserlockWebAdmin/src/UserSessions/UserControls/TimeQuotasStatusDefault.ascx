<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.UserSessions.UserControls.TimeQuotasStatusDefault" %>
