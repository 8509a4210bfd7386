<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="OrderEntryUC.ascx.cs" Inherits="ASP.usercontrols_orderentrymuc_ascx" ClassName="OrderEntryMUC" %>
<asp:Panel ID="divOrderEntry" runat="server" CssClass="flLt">
    <table class="stTxt">
        <tr><td>Buy/Sell:</td><td><asp:DropDownList ID="selBuySell" runat="server" /></td></tr>
        <tr><td>Exchange:</td><td><asp:DropDownList ID="selEx" runat="server" AutoPostBack="true" OnSelectedIndexChanged="selEx_SelectedIndexChanged" /></td></tr>
        <tr><td>Instrument:</td><td><select id="cboInstName" runat="server" onchange="this.form.submit();" onserverchange="cboInstName_ServerChange"></select></td></tr>
        <tr><td>Symbol:</td><td><asp:TextBox ID="txtSymbol" runat="server" MaxLength="20" /></td></tr>
        <tr><td>Series:</td><td><asp:TextBox ID="txtSeries" runat="server" MaxLength="5" /></td></tr>
        <tr><td>Exp. Date:</td><td><asp:TextBox ID="txtExpiryDate" runat="server" MaxLength="9" /></td></tr>
        <tr><td>Str. Price:</td><td><asp:TextBox ID="txtStrikePrice" runat="server" MaxLength="12" /></td></tr>
        <tr><td>Opt. Type:</td><td><asp:DropDownList ID="selOptType" runat="server"><asp:ListItem Value="" Text="" /><asp:ListItem>CE</asp:ListItem><asp:ListItem>PE</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Ord. Type:</td><td><asp:DropDownList ID="selOrderType" runat="server" /></td></tr>
        <tr><td>Qty./Lot:</td><td><asp:TextBox ID="txtQty" runat="server" MaxLength="9" /></td></tr>
        <tr><td>Price:</td><td><asp:TextBox ID="txtPrice" runat="server" MaxLength="12" /></td></tr>
        <tr><td>Disc Qty./Lot:</td><td><asp:TextBox ID="txtDiscQty" runat="server" MaxLength="9" /></td></tr>
        <tr><td>Trig.Price:</td><td><asp:TextBox ID="txtTrigPrice" runat="server" MaxLength="12" /></td></tr>
        <tr><td>Prot.%:</td><td><asp:TextBox ID="txtProt" runat="server" MaxLength="5" /></td></tr>
        <tr><td>Prod.Type:</td><td><asp:DropDownList ID="selProductType" runat="server" /></td></tr>
        <tr><td>Validity:</td><td><asp:DropDownList ID="selValidity" runat="server" /></td></tr>
        <tr><td>Days:</td><td><asp:TextBox ID="txtDays" runat="server" MaxLength="3" /></td></tr>
        <tr id="trCOLEntry" runat="server"><td>COL:</td><td><asp:DropDownList ID="selCOL" runat="server"><asp:ListItem Value="0">ON</asp:ListItem><asp:ListItem Value="1">OFF</asp:ListItem></asp:DropDownList></td></tr>
        <tr><td>Client Id:</td><td><asp:TextBox ID="txtClientId" runat="server" /></td></tr>
    </table>
    <input type="hidden" id="hidToken" runat="server" />
    <input type="hidden" id="hidMktSegId" runat="server" />
    <input type="hidden" id="hidFromPageNo" runat="server" />
    <input type="hidden" id="hidOrderNo" runat="server" />
</asp:Panel>
