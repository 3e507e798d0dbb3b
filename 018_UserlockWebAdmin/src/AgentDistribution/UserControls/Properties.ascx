<%@ Control Language="C#" AutoEventWireup="true" Inherits="UserlockWebAdmin.AgentDistribution.UserControls.Properties" %>
