<%@ Application Inherits="UserLockMvcAdmin.MvcApplication" Language="C#" %>
