<%@ Control Language="C#" AutoEventWireup="true" CodeFile="LookupTabletUC.ascx.cs"
    Inherits="usercontrols_lookuptabletuc_ascx" %>
