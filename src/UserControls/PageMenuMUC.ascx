<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PageMenuMUC.ascx.cs" Inherits="ASP.usercontrols_pagemenumuc_ascx" ClassName="PageMenuMUC" %>
<div id="pageMenu" class="menu"><asp:Literal ID="litPageMenu" runat="server" /></div>
