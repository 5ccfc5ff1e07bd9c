<%@ Application Codebehind="Global.asax.cs" Inherits="BreakingHubAdmin.MvcApplication" Language="C#" %>
