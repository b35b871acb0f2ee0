<%@ Application Codebehind="Global.asax.cs" Inherits="CarErrorSample.MvcApplication" Language="C#" %>
