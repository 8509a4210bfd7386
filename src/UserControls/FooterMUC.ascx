<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="FooterMUC.ascx.cs" Inherits="ASP.usercontrols_footermuc_ascx" ClassName="FooterMUC" %>
<div id="footer" class="ftr">Web Trading</div>
