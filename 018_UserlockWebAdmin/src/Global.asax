<%@ Application Inherits="UserlockWebAdmin.Global" Language="C#" %>
