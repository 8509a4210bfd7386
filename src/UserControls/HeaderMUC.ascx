<%@ Control Language="C#" AutoEventWireup="true" CodeFile="HeaderMUC.ascx.cs" Inherits="usercontrols_headermuc_ascx" %>
