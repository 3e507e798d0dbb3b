<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.ProtectedAccount.UserControls.Properties" %>
