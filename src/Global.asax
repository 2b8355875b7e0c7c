<%@ Application Codebehind="Global.asax.cs" Inherits="ContainerverwaltungService.Global" Language="C#" %>
