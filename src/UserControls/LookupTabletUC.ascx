<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="LookupTabletUC.ascx.cs"
    Inherits="ASP.usercontrols_lookuptabletuc_ascx" ClassName="LookupTabletUC" %>
