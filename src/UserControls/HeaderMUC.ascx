<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="HeaderMUC.ascx.cs" Inherits="ASP.usercontrols_headermuc_ascx" ClassName="HeaderMUC" %>
<div id="header" class="hdr">Web Trading <span class="usr"><%= strUserId %></span></div>
