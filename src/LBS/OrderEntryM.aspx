<%@ Page Language="C#" AutoEventWireup="true" Inherits="clsOrderEntry" CodeBehind="~/Trading/OrderEntry.aspx.cs" ContentType="text/html" %>
<%@ Register Src="~/UserControls/HeaderMUC.ascx" TagName="HUC" TagPrefix="CHeaderM" %>
<%@ Register Src="~/UserControls/OrderEntryMUC.ascx" TagName="OEUC" TagPrefix="COEMUC" %>
<%@ Register Src="~/UserControls/LookupTabletUC.ascx" TagName="LookupUC" TagPrefix="CLookUPTab" %>
<%@ Register Src="~/UserControls/PageMenuMUC.ascx" TagName="PMUC" TagPrefix="CPageMenuM" %>
<%@ Register Src="~/UserControls/FooterMUC.ascx" TagName="FUC" TagPrefix="CFooterM" %>

<?xml version="1.0" encoding="UTF-8" ?>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML Basic 1.1//EN" "http://www.w3.org/TR/xhtml-basic/xhtml-basic11.dtd">
<html xmlns="http://www.w3.org/1999/xhtml" xml:lang="en">
<head>
    <title>
        <%= "Order Entry" %>
    </title>
    <meta name="viewport" content="width=device-width; initial-scale=1.0; maximum-scale=1.0; user-scalable=no;" />
    <%= strCSS%>
    <script type="text/javascript">
        function CloseOrderEntry() { if (window.parent != window && window.parent.CloseOrderEntry) window.parent.CloseOrderEntry(); else window.close(); }
    </script>
</head>
<body>
    <form id="frmMOE" runat="server">
        <div id="wrapper">
            <CHeaderM:HUC ID="HUC" runat="server" />
            <div class="ttlHdr flLt pA2">
                <ftwebcontrol:FTWebLabel ID="PageTitleM" runat="server" Text="Order Entry" />
            </div>
            <br />
            <div class="row">
                <ftwebcontrol:FTWebLabel ID="lblErrMsg" runat="server" CssClass="tcR" />
            </div>
            <asp:ValidationSummary ID="vsOE" runat="server" EnableClientScript="false" />
            <div id="divOEntry" runat="server">
                <COEMUC:OEUC ID="OEUC" runat="server" />
            </div>
            <div id="divConfirmOE" runat="server" class="flLt">
                <table style="width: 227px" class="stTxt">
                    <tr id="trOrdSide" runat="server">
                        <td>
                            Ord. Side:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblOrdSide" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trExchange" runat="server">
                        <td>
                            Exchange:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblExchange" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trInstrument" runat="server">
                        <td>
                            Instrument:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblInstrument" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trSymbol" runat="server">
                        <td style="height: 23px">
                            Symbol:
                        </td>
                        <td style="width: 85px; height: 23px">
                            <ftwebcontrol:FTWebLabel ID="lblSymbol" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trSeries" runat="server">
                        <td style="height: 23px">
                            Series:
                        </td>
                        <td style="width: 85px; height: 23px">
                            <ftwebcontrol:FTWebLabel ID="lblSeries" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trExpDate" runat="server">
                        <td>
                            Exp. Date:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblExpDate" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trStrPrice" runat="server">
                        <td>
                            Str. Price:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblStrkPrice" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trOptType" runat="server">
                        <td>
                            Opt. Type:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblOptType" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trOrdType" runat="server">
                        <td>
                            Ord. Type:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblOrdType" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trQty" runat="server">
                        <td>
                            Qty./Lot:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblQtyLot" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trPrice" runat="server">
                        <td>
                            Price:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblPrice" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trDiscQty" runat="server">
                        <td>
                            Disc Qty./Lot:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblDiscQty" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trTrigPrice" runat="server">
                        <td>
                            Trig.Price:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblTrigPrice" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trProt" runat="server">
                        <td>
                            Prot.%:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblProt" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trProdType" runat="server">
                        <td>
                            Prod.Type:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblProdType" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trValidity" runat="server">
                        <td>
                            Validity:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblValidity" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>
                    <tr id="trDays" runat="server">
                        <td>
                            Days:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblDays" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>

                    <tr id="trCOL" runat="server">
                        <td>
                            COL:
                        </td>
                        <td style="width: 85px">
                            <ftwebcontrol:FTWebLabel ID="lblCOL" runat="server" Text="Label" Width="84" />
                        </td>
                    </tr>

                </table>
            </div>
            <div class="row">
            </div>
            <div id="divSubmit" runat="server" class="pA2">
                <ftwebcontrol:FTWebButton CssClass="btn" ID="btnSubmit" runat="server" Text="Submit"
                    OnClick="btnSubmit_Click" />
                <ftwebcontrol:FTWebButton ID="btnClear" runat="server" Text="Clear" CssClass="btn" CausesValidation="false" OnClick="btnClear_Click" />
            </div>
            <div id="divModify" runat="server" class="pA2">
                <ftwebcontrol:FTWebButton ID="btnModify" runat="server" CssClass="btn" Text="Modify"
                    OnClick="btnSubmit_Click" />
                <ftwebcontrol:FTWebButton ID="btnClear1" runat="server" Text="Clear" CssClass="btn" CausesValidation="false" OnClick="btnClear_Click" />
            </div>
            <div id="divConfirm" runat="server" class="pA2">
                <ftwebcontrol:FTWebButton ID="btnConfirm" runat="server" CssClass="btn" OnClick="btnConfirm_Click" Text="Confirm" />
                <ftwebcontrol:FTWebButton ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" CssClass="btn" OnClick="btnCancel_Click" />
            </div>
            <div id="divBanned" runat="server" class="pA2">
                <ftwebcontrol:FTWebButton ID="btnBannedConfirm" runat="server" CssClass="btn" Text="Submit"
                    OnClick="btnBannedConfirm_Click" />
                <ftwebcontrol:FTWebButton ID="btnBannedCancel" runat="server" Text="Cancel" CausesValidation="false" CssClass="btn" OnClick="btnBannedCancel_Click" />
            </div>
            <div id="divSecondLevelAuth" runat="server">
                <div class="box pB4 pL4 pR4 pT4">
                    <div class="pA2">
                        <div class="row">
                            <span class="txtbd lnkTxtB">
                                <%= strOtpMsg%>
                                <% =GetUTF8ResourceString("62",263, true)%>
                                <%= strCipherOtpMsg%>
                            </span>
                        </div>
                        <br />
                        <div class="row">
                            <div class="label flLtWd125 pL2 mT4" id="lblOtp1" runat="server">
                                <%= strOtpCaption%>
                            </div>
                            <div class="flLtWd150">
                                <input type="text" id="txtOtp1" runat="server" maxlength="30" class="txtboxSizeNormal" />
                            </div>
                        </div>
                        <div class="row" id="divSynch" runat="server">
                            <asp:LinkButton ID="hylSync" runat="server" OnClick="hylSync_Click" CssClass="txtbd lnkTxtB"
                                Text="Click Here " CausesValidation="false" />
                            <%= strSyncMsg%>
                        </div>
                        <div id="divSync" runat="server" class="row">
                            <div id="Text1" runat="server" class="label flLtWd125 pL2 mT4">
                                <%= strSyncOtpCaption%>
                            </div>
                            <div class="flLtWd150">
                                <input type="text" id="txtOtp2" runat="server" maxlength="30" class="txtboxSizeNormal" />
                            </div>
                        </div>
                        <div id="divAuthSubmit" runat="server" class="mL4 mT6 mB4 txtLf row">
                            <ftwebcontrol:FTWebButton ID="btnAuthenticate" runat="server" CssClass="btn" OnClick="btnAuthenticate_Click"
                                CausesValidation="false" />
                        </div>
                        <div id="divGenPTN" runat="server" class="row flRt txtbd">
                            <ftwebcontrol:FTWebLinkButton ID="hpGenerateCipher" runat="server" Text="Generate Cipher" CssClass="lnkTxt"
                                OnClick="hpGenerateCipher_Click" CausesValidation="false" />
                        </div>
                        <input type="hidden" id="hidAction" runat="server" />
                    </div>
                </div>
            </div>
            <div id="divLookup">
                <CLookUPTab:LookupUC ID="LookupUC" runat="server" EnableViewState="true" Visible="false" />
            </div>
            <div id="divUserStatus" runat="server" style="display: none;">
            </div>
            <br />
            <CPageMenuM:PMUC ID="PMUC" runat="server" />
            <br />
            <% 
                if (FT.GenericBL.ConfigManager.LBS_INNERPAGE_FOOTER_ACTIVATION == "ON")
                {
            %>
            <CFooterM:FUC ID="FUC" runat="server" />
            <% 
                }
            %>
        </div>
    </form>
</body>
</html>
