/*
 * Drives a page for entering, modifying and confirming a trading order, with most form work handed
 * to the OEUC user control. Page_Load reads the mstId, SD and ModifyStatus query values and
 * detects mobile or tablet clients. On a first mobile load it parses the pipe-separated SD string
 * into key=value pairs and prefills the form, either from an existing order (order type 3) or from
 * a scrip lookup. Button handlers move the page between the submit, modify, banned-warning and
 * confirm panels, each shown by setting visibility. A mobile confirm can first require a
 * second-level OTP step before ConfirmOrder places the order. The Session keys BuySellChange and
 * ReqPageName carry state between requests, and most handlers log exceptions rather than rethrow
 * them.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FT;
using FTWebControl;
using FTWebUtility;
using FT.GenericBL;
using FT.TradingBL;
using System.Collections.ObjectModel;
public partial class clsOrderEntry : BasePage
{
    protected ASP.usercontrols_headermuc_ascx HUC;
    protected FTWebLabel PageTitleM;
    protected FTWebLabel lblErrMsg;
    protected ValidationSummary vsOE;
    protected ASP.usercontrols_orderentrymuc_ascx OEUC;
    protected HtmlGenericControl divOEntry;
    protected FTWebLabel lblOrdSide;
    protected HtmlTableRow trOrdSide;
    protected FTWebLabel lblExchange;
    protected HtmlTableRow trExchange;
    protected FTWebLabel lblInstrument;
    protected HtmlTableRow trInstrument;
    protected FTWebLabel lblSymbol;
    protected HtmlTableRow trSymbol;
    protected FTWebLabel lblSeries;
    protected HtmlTableRow trSeries;
    protected FTWebLabel lblExpDate;
    protected HtmlTableRow trExpDate;
    protected FTWebLabel lblStrkPrice;
    protected HtmlTableRow trStrPrice;
    protected FTWebLabel lblOptType;
    protected HtmlTableRow trOptType;
    protected FTWebLabel lblOrdType;
    protected HtmlTableRow trOrdType;
    protected FTWebLabel lblQtyLot;
    protected HtmlTableRow trQty;
    protected FTWebLabel lblPrice;
    protected HtmlTableRow trPrice;
    protected FTWebLabel lblDiscQty;
    protected HtmlTableRow trDiscQty;
    protected FTWebLabel lblTrigPrice;
    protected HtmlTableRow trTrigPrice;
    protected FTWebLabel lblProt;
    protected HtmlTableRow trProt;
    protected FTWebLabel lblProdType;
    protected HtmlTableRow trProdType;
    protected FTWebLabel lblValidity;
    protected HtmlTableRow trValidity;
    protected FTWebLabel lblDays;
    protected HtmlTableRow trDays;
    protected FTWebLabel lblCOL;
    protected HtmlTableRow trCOL;
    protected HtmlGenericControl divConfirmOE;
    protected FTWebButton btnSubmit;
    protected FTWebButton btnClear;
    protected HtmlGenericControl divSubmit;
    protected FTWebButton btnModify;
    protected FTWebButton btnClear1;
    protected HtmlGenericControl divModify;
    protected FTWebButton btnConfirm;
    protected FTWebButton btnCancel;
    protected HtmlGenericControl divConfirm;
    protected FTWebButton btnBannedConfirm;
    protected FTWebButton btnBannedCancel;
    protected HtmlGenericControl divBanned;
    protected HtmlGenericControl lblOtp1;
    protected HtmlInputText txtOtp1;
    protected LinkButton hylSync;
    protected HtmlGenericControl divSynch;
    protected HtmlGenericControl Text1;
    protected HtmlInputText txtOtp2;
    protected HtmlGenericControl divSync;
    protected FTWebButton btnAuthenticate;
    protected HtmlGenericControl divAuthSubmit;
    protected FTWebLinkButton hpGenerateCipher;
    protected HtmlGenericControl divGenPTN;
    /// <summary>
    /// Holds "0" for authenticate mode or "1" for synchronize mode; hylSync_Click flips it,
    /// ShowHideAuthDetails resets it, and AuthenticateUser reads it, so the mode survives postbacks
    /// as a hidden input.
    /// </summary>
    protected HtmlInputHidden hidAction;
    protected HtmlGenericControl divSecondLevelAuth;
    protected ASP.usercontrols_lookuptabletuc_ascx LookupUC;
    protected HtmlGenericControl divUserStatus;
    protected ASP.usercontrols_pagemenumuc_ascx PMUC;
    protected ASP.usercontrols_footermuc_ascx FUC;
    protected HtmlForm frmMOE;
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;
    /// <summary>
    /// Items of the SD query value split on '|', each expected to be a key=value pair.
    /// </summary>
    private string[] arrScripDetails;
    /// <summary>
    /// Filled lazily by SetAllowedExchange from the logged-in user, so it is null until a tablet
    /// request needs it.
    /// </summary>
    private User objUser;

    /// <summary>
    /// Raw SD query value; it stays empty when the key is absent, which sends the first mobile load
    /// to the blank prefill.
    /// </summary>
    private string strScripDetails = string.Empty;
    private string strMarketSegment = string.Empty;
    protected string strCSS = string.Empty;
    /// <summary>
    /// These initializers run for each page instance, so message and caption lookups happen on
    /// every request.
    /// </summary>
    protected string strOtpMsg = MsgManager.GetMsgCodeValue("OTP1");
    protected string strSyncMsg = MsgManager.GetMsgCodeValue("OTP4");
    protected string strOtpCaption = ConfigManager.SEONDLEVELAUTH_OTP_CAPTION;
    protected string strSyncOtpCaption = ConfigManager.SEONDLEVELAUTH_SYNC_OTP_CAPTION;
    /// <summary>
    /// Set only by hpGenerateCipher_Click on a successful regeneration; otherwise it renders empty.
    /// </summary>
    protected string strCipherOtpMsg = string.Empty;
    protected string strModifyStatusTablet = string.Empty;
    /// <summary>
    /// Filled only on tablet requests, by SetAllowedExchange.
    /// </summary>
    protected string strExAllowed = string.Empty;


    protected void Page_Load(object sender, System.EventArgs e)
    {

        try
        {
            // Captions are set on every request, postbacks included, so they always reflect the
            // current configuration.
            hpGenerateCipher.Text = ConfigManager.GENERATE_CIPHER_CAPTION;
            btnAuthenticate.Text = ConfigManager.AUTHENTICATE_BUTTON_CAPTION;
            // Writes the inactive-user flag into the div as lowercase "true" or "false".
            divUserStatus.InnerHtml = IsInactiveUser.ToString().ToLower();
            // The market segment is handed to OEUC before any of the Populate calls further down
            // run in this request.
            if (Request.QueryString["mstId"] != null)
            {
                strMarketSegment = Request.QueryString["mstId"];
                this.OEUC.RequestMarketSegment = strMarketSegment;
            }
            if (Request.QueryString["SD"] != null)
            {
                strScripDetails = Request.QueryString["SD"];
            }
            // Only the presence of ModifyStatus matters, since its value is never read; a tablet
            // postback later in this method overwrites the marker with "ConfirmReq".
            if (Request.QueryString["ModifyStatus"] != null)
            {
                Session["BuySellChange"] = "ModifyReq";
            }
            IsMobileRequest = Utility.IsMobileDevice();
            IsTabletRequest = Utility.IsTabletDevice();
            strCSS = Utility.IncludeCSS("OrderEntry");
            this.OEUC.IsMobileDevice = IsMobileRequest;
            this.OEUC.IsTabletDevice = IsTabletRequest;
            // Tablet requests compute the allowed exchanges and set ReqPageName, which
            // PopulateOrderEntry compares before deriving the order side.
            if (IsTabletRequest)
            {
                SetAllowedExchange();
                Session["ReqPageName"] = "OrderEntryTablet";
            }
            // The single '|' on two bools evaluates both operands and yields the same result as
            // '||'.
            if ((IsMobileRequest) | (IsTabletRequest))
            {

                if (IsMobileRequest)
                    PMUC.CreatePageMenu("OrderEntry");
                // On mobile and tablet, OEUC restores its values from hidden fields on every
                // request, and the read-only summary panel starts hidden until DisplayConfirmDiv
                // shows it again.
                this.OEUC.SetVariablesFromHidden();
                divConfirmOE.Visible = false;

            }
            // Hides the COL row by style when VERSION_IS_SP16B is "ON"; GetOrderParameters can
            // still set trCOL.Visible on its own.
            if (ConfigManager.VERSION_IS_SP16B == "ON")
                trCOL.Style.Add("display", "none");
            else
                trCOL.Style.Add("display", "");
            if (!Page.IsPostBack)
            {
                // On a first mobile load the submit panel and the buy/sell and order-type lists
                // are set up before the prefill, so the prefill can select values in lists that
                // already exist.
                if (IsMobileRequest)
                {
                    DisplaySubmitDiv();
                    this.OEUC.PopulateBuySell();
                    this.OEUC.PopulateOrderType();
                    this.OEUC.EnableDisableControls();
                    if (strScripDetails.Length > 0)
                    {
                        // For example "A=1|B=2" yields {"A=1", "B=2"}, which PopulateOrderEntry
                        // then splits on '='.
                        arrScripDetails = strScripDetails.Split('|');
                        if (arrScripDetails != null)
                        {
                            PopulateOrderEntry(arrScripDetails);
                        }
                    }
                    else
                    {
                        // With no SD value, the lists are filled with a blank exchange, instrument
                        // and side.
                        OEUC.PopulateExInstProdTypeValdforMobile(string.Empty, string.Empty, string.Empty);
                    }
                }
                else
                {
                    // Non-mobile first load: with second-level authentication on and VendorId "3",
                    // both OTP boxes render as password inputs and the first is capped at
                    // PTN_LENGTH characters.
                    if (ConfigManager.CONST_SECONDLEVEL_AUTH_STATUS == "ON" && SessionManager.GetLoggedinUser.VendorId == "3")
                    {
                        txtOtp1.Attributes.Add("type", "password");
                        txtOtp2.Attributes.Add("type", "password");
                        txtOtp1.MaxLength = ConfigManager.PTN_LENGTH;
                    }

                }
            }
            else
            {
                if (IsTabletRequest)
                {
                    Session["BuySellChange"] = "ConfirmReq";
                }

            }
            // These OEUC calls run on every request, after any mobile prefill above, in this fixed
            // order ending with the COL state.
            this.OEUC.PopulateDataonPageLoad();
            this.OEUC.PopulateOrderTypes();
            this.OEUC.PopulateProductTypes();
            this.OEUC.PopulateValidity();
            this.OEUC.SetDefaultProductType();
            this.OEUC.FillClientID();
            this.OEUC.GetLoggedInMode();
            this.OEUC.EnableDisableCOL();
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so the page still renders with whatever
            // state was reached before the failure.
            ErrorLog.WriteLog("OrderEntry", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Builds a key/value table from the SD items, then uses the order type under key "990" to
    /// choose between loading an existing order and looking up a scrip for a new one.
    /// </summary>
    private void PopulateOrderEntry(string[] arrScripDetails)
    {

        Hashtable htScripDetails = new Hashtable();
        string[] arrKeyValue = null;
        try
        {
            string exchangename = string.Empty;
            string instname = string.Empty;
            int smktsegid;
            string strStrikePrice, strBuySell = string.Empty;
            int i, j;
            for (i = 0, j = arrScripDetails.Length; i < j; i++)
            {
                // An item without '=' gives a one-element array, so reading index 1 throws; the
                // catch below logs it and leaves the form unfilled.
                arrKeyValue = arrScripDetails[i].Split("=".ToCharArray());
                // Skips blank keys; a trailing '|' in SD, as in "A=1|", produces an empty last
                // item whose key is "".
                if (arrKeyValue[0].Trim().Length > 0)
                {
                    // Hashtable.Add throws on a key that is already present, so a repeated key in
                    // SD ends the fill at that point.
                    htScripDetails.Add(arrKeyValue[0], arrKeyValue[1]);
                }
            }
            //with index 12 ,value can be +ve or -ve ,So convert -ve to b and +ve to s
            if (IsTabletRequest && Session["ReqPageName"] != "OrderEntryTablet")
            {
                // Worked cases: a BqSq1 of "150" adds BuySell "2", "-20" adds "1", and "0" adds no
                // side; the Add throws if SD already carried a BuySell key.
                if (Convert.ToInt32(htScripDetails[((int)eScripDetails.BqSq1).ToString()]) > 0)
                {
                    htScripDetails.Add(((int)eScripDetails.BuySell).ToString(), "2");
                }
                else if (Convert.ToInt32(htScripDetails[((int)eScripDetails.BqSq1).ToString()]) < 0)
                {
                    htScripDetails.Add(((int)eScripDetails.BuySell).ToString(), "1");
                }
            }
            // A missing "990" key makes ToString run on null, which throws and is logged by the
            // catch; the value 3 selects the modify path.
            int ordertype = Convert.ToInt32(htScripDetails["990"].ToString());
            if (ordertype == 3)
            {
                string orderid = "";
                // Without an OrderID key the id stays empty and no order lookup happens.
                if (htScripDetails.ContainsKey(((int)eScripDetails.OrderID).ToString()))
                    orderid = htScripDetails[((int)eScripDetails.OrderID).ToString()].ToString();
                if (orderid.Trim().Length > 0)
                {
                    OrderDetails objOrderDetails = new OrderDetails(orderid, SessionManager.GetLoggedinUser, IsMobileRequest);

                    // Nothing is filled and the modify panel stays hidden unless the order was
                    // retrieved.
                    if (objOrderDetails.SuccessfullyRetrieved)
                    {
                        //EXCHANGE LEVEL LOGIC
                        exchangename = objOrderDetails.ExchangeName;
                        //INSTRUMENTNAME  LEVEL LOGIC
                        smktsegid = objOrderDetails.MappedMarketSegmentId;

                        // Cash segments NSECM and BSECM show "EQUITIES" in the exchange and
                        // instrument lists, but PopulateOrderEntry below still receives the
                        // order's own InstrumentName.
                        if (smktsegid == (int)eMarketSegmentId.NSECM || smktsegid == (int)eMarketSegmentId.BSECM)
                        {
                            instname = "EQUITIES";
                        }
                        else
                        {
                            instname = objOrderDetails.InstrumentName;

                        }
                        strBuySell = objOrderDetails.BuyOrSell;
                        // The exchange, instrument and product lists are filled first so that the
                        // later value fill can select within them, and then the modify panel is
                        // shown.
                        this.OEUC.PopulateExInstProdTypeValdforMobile(exchangename, instname, strBuySell);
                        this.OEUC.PopulateOrderEntry(objOrderDetails.BuyOrSell, objOrderDetails.ExchangeName, objOrderDetails.InstrumentName, objOrderDetails.Symbol, objOrderDetails.Series, objOrderDetails.Expirydate, objOrderDetails.StrikePrice, objOrderDetails.OptionType, objOrderDetails.MarketLot, objOrderDetails.PriceTick, objOrderDetails.DecimalLocator, objOrderDetails.Token, objOrderDetails.MappedMarketSegmentId, ordertype, objOrderDetails.Price, objOrderDetails.PendingQty, objOrderDetails.ProductTypeText, objOrderDetails.ExchangeOrderNo, objOrderDetails.GatewayOrderNo, objOrderDetails.OrderTypeText, objOrderDetails.ValidityText, objOrderDetails.Days, objOrderDetails.AMOID, objOrderDetails.TriggerPrice, objOrderDetails.DisclosedQty, objOrderDetails.OrderTimeInSec, objOrderDetails.ParticipantID, objOrderDetails.SPOS, objOrderDetails.POS, objOrderDetails.COL, objOrderDetails.MSXFIMYieldParameters);
                        this.DisplayModifyDiv();
                    }
                }
            }
            else
            {
                //ORDER ENTRY PAGE
                strBuySell = htScripDetails.ContainsKey(((int)eScripDetails.BuySell).ToString()) ? htScripDetails[((int)eScripDetails.BuySell).ToString()].ToString() : "";
                // Each value falls back to "" when its key is missing from SD.
                string bqsq1 = htScripDetails.ContainsKey(((int)eScripDetails.BqSq1).ToString()) ? htScripDetails[((int)eScripDetails.BqSq1).ToString()].ToString() : "";
                string token = htScripDetails.ContainsKey(((int)eScripDetails.Token).ToString()) ? htScripDetails[((int)eScripDetails.Token).ToString()].ToString() : "";
                string smkstid = htScripDetails.ContainsKey(((int)eScripDetails.SMktSegID).ToString()) ? htScripDetails[((int)eScripDetails.SMktSegID).ToString()].ToString() : "";

                string StrOrderNo = "";
                string Spos = "";
                // Only "1" gives the Buy title; any other side, including "", gives Sell.
                if (strBuySell == "1")
                {
                    PageTitleM.Text = "Buy Order Entry";
                }
                else
                {
                    PageTitleM.Text = "Sell Order Entry";

                }
                if (htScripDetails.ContainsKey(((int)eScripDetails.Order_Number).ToString()))
                {
                    StrOrderNo = htScripDetails[((int)eScripDetails.Order_Number).ToString()].ToString();
                }
                if (htScripDetails.ContainsKey(((int)eScripDetails.SPOS).ToString()))
                {
                    Spos = htScripDetails[((int)eScripDetails.SPOS).ToString()].ToString();
                }
                Scrip objScrip = new Scrip();
                // An empty token or segment makes Convert.ToInt32 throw a FormatException, which
                // is logged, and the form stays unfilled.
                objScrip.TokenNo = Convert.ToInt32(token);
                objScrip.MarketSegmentId = Convert.ToInt32(smkstid);
                Collection<Scrip> objscripcol = Scrip.GetLookupFromDb(SessionManager.GetLoggedinUser.UserInfo.OMConString, objScrip);

                if (objscripcol != null)
                {
                    // Only the first lookup result is used, and an empty collection throws on [0].
                    strStrikePrice = objscripcol[0].StrikePrice;
                    // An empty strike price, as for non-option scrips, is passed on unconverted as
                    // "".
                    if (strStrikePrice.Length > 0)
                    {
                        // The factor given to ConvertToRe depends on segment and instrument:
                        // "10000" for BM OPTCUR, "10000000" for ICD, the scrip's DecimalLocator
                        // for CD stock or index futures and options and for NCDX FUTIVX, and the
                        // default overload otherwise.
                        if (objscripcol[0].MapMarketSegmentId == (int)eMarketSegmentId.BM && objscripcol[0].InstrumentName == "OPTCUR")
                        {
                            strStrikePrice = CommonMethods.ConvertToRe(strStrikePrice, (int)eMarketSegmentId.BM, "10000");
                        }
                        else if (objscripcol[0].MapMarketSegmentId == (int)eMarketSegmentId.ICD)
                        {
                            strStrikePrice = CommonMethods.ConvertToRe(strStrikePrice, (int)eMarketSegmentId.ICD, "10000000");
                        }
                        else if (objscripcol[0].MapMarketSegmentId == (int)eMarketSegmentId.CD && (objscripcol[0].InstrumentName == "FUTSTK" || objscripcol[0].InstrumentName == "OPTSTK" || objscripcol[0].InstrumentName == "FUTIDX" || objscripcol[0].InstrumentName == "OPTIDX"))
                        {
                            strStrikePrice = CommonMethods.ConvertToRe(strStrikePrice, (int)eMarketSegmentId.CD, objscripcol[0].DecimalLocator);
                        }
                        else if (objscripcol[0].MapMarketSegmentId == (int)eMarketSegmentId.NCDX && (objscripcol[0].InstrumentName == "FUTIVX"))
                        {
                            strStrikePrice = CommonMethods.ConvertToRe(strStrikePrice, (int)eMarketSegmentId.NCDX, objscripcol[0].DecimalLocator);
                        }
                        else
                        {
                            strStrikePrice = CommonMethods.ConvertToRe(strStrikePrice);
                        }
                    }
                    exchangename = objscripcol[0].ExchangeName;
                    instname = objscripcol[0].InstrumentName;
                    this.OEUC.PopulateExInstProdTypeValdforMobile(exchangename, instname, strBuySell);
                    // Positionally, bqsq1, StrOrderNo and Spos fill the slots the modify path
                    // fills with Price, PendingQty and ProductTypeText; the remaining order
                    // fields, COL included, are passed as "".
                    this.OEUC.PopulateOrderEntry(strBuySell, objscripcol[0].ExchangeName, objscripcol[0].InstrumentName, objscripcol[0].Symbol, objscripcol[0].Series,
                    objscripcol[0].ExpiryDate, strStrikePrice, objscripcol[0].OptionType, objscripcol[0].MarketLot, objscripcol[0].PriceTick,
                    objscripcol[0].DecimalLocator, token, Convert.ToInt32(smkstid), ordertype, bqsq1, StrOrderNo, Spos, "", "", "", "", "", "", "", "", "", "", objscripcol[0].SPOS, objscripcol[0].PreOpen, "", objscripcol[0].MSXFIMParameters);
                }



            }
            // Runs for both paths; exchangename and instname stay empty if the lookup returned
            // null or the order was not retrieved.
            this.OEUC.EnableDisableControls(exchangename, instname);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "PopulateOrderEntry", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        finally
        {
            htScripDetails = null;
            arrKeyValue = null;
        }
    }

    /// <summary>
    /// The submit, modify, confirm and banned panels are meant to show one at a time, so each
    /// Display method sets all four together.
    /// </summary>
    public void DisplaySubmitDiv()
    {
        try
        {

            divSubmit.Visible = true;
            divModify.Visible = false;
            divConfirm.Visible = false;
            divOEntry.Visible = true;
            divConfirmOE.Visible = false;
            divBanned.Visible = false;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "DisplaySubmitDiv", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Unlike the other Display methods, this one leaves divConfirmOE as it is; Page_Load hides it
    /// on mobile and tablet requests.
    /// </summary>
    public void DisplayModifyDiv()
    {
        try
        {
            divModify.Visible = true;
            divSubmit.Visible = false;
            divConfirm.Visible = false;
            divBanned.Visible = false;
            divOEntry.Visible = true;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "DisplaySubmitDiv", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Mobile clients get a read-only summary built from OEUC's order string, with the entry form
    /// hidden; other clients keep the entry form visible beside the confirm buttons.
    /// </summary>
    public void DisplayConfirmDiv()
    {
        try
        {
            if (IsMobileRequest == true)
            {
                this.divConfirmOE.Visible = true;
                this.divOEntry.Visible = false;
                // The order string is read from OEUC before GetOrderParameters fills the summary
                // labels from it.
                string strorderparam = OEUC.formOrderString();
                divConfirm.Visible = true;
                divBanned.Visible = false;
                divSubmit.Visible = false;
                divModify.Visible = false;
                this.GetOrderParameters(strorderparam);
            }
            else
            {
                divConfirmOE.Visible = false;
                divModify.Visible = false;
                divBanned.Visible = false;
                divOEntry.Visible = true;
                divConfirm.Visible = true;
                divSubmit.Visible = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "DisplayConfirmDiv", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Shows the banned-scrip warning with message OE105 while keeping the entry form visible, so
    /// the user can confirm or cancel.
    /// </summary>
    public void DisplayBannedDiv()
    {
        try
        {

            divSubmit.Visible = false;
            divModify.Visible = false;
            divConfirm.Visible = false;
            divOEntry.Visible = true;
            divConfirmOE.Visible = false;
            divBanned.Visible = true;

            lblErrMsg.Text = MsgManager.GetMsgCodeValue("OE105");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "DisplayConfirmDiv", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Shows the OTP panel only when both flags are true; otherwise it restores the entry form and
    /// hides the OTP panel while keeping divAuthSubmit displayed.
    /// </summary>
    private void ShowHideAuthDetails(bool isVisible, bool isMobileRequest)
    {
        if ((isVisible) && (isMobileRequest))
        {
            // Resets to authenticate mode so the next Authenticate click validates the PIN instead
            // of synchronizing.
            this.hidAction.Value = "0";
            this.divSecondLevelAuth.Style.Add("display", "block");
            this.divAuthSubmit.Style.Add("display", "block");
            divConfirm.Visible = false;
            divBanned.Visible = false;
            this.OEUC.ShowHideOrderEntry(false);
            this.txtOtp1.Value = "";
            this.txtOtp2.Value = "";
            this.txtOtp1.Focus();
            this.txtOtp1.Attributes.Add("type", "password");
            this.txtOtp2.Attributes.Add("type", "password");
            // VendorId "3" caps both OTP boxes at PTN_LENGTH characters.
            if (SessionManager.GetLoggedinUser.VendorId == "3")
            {
                this.txtOtp1.MaxLength = ConfigManager.PTN_LENGTH;
                this.txtOtp2.MaxLength = ConfigManager.PTN_LENGTH;
            }
            // Runs after the panels were shown above, so for VendorId "4" both are hidden again.
            if (SessionManager.GetLoggedinUser.VendorId == "4")
            {
                this.divSecondLevelAuth.Style.Add("display", "none");
                this.divAuthSubmit.Style.Add("display", "none");
            }
        }
        else
        {
            this.OEUC.ShowHideOrderEntry(true);
            this.divSecondLevelAuth.Style.Add("display", "none");
            this.divAuthSubmit.Style.Add("display", "block");
        }

        // Evaluated in both branches: the sync link panel is displayed only for VendorId "1".
        if (SessionManager.GetLoggedinUser.VendorId != "1")
        {
            divSynch.Style.Add("display", "none");

        }
        else
        {
            divSynch.Style.Add("display", "block");
        }
    }

    /// <summary>
    /// Parses "KEY=VALUE|...|" into a table and fills the summary rows, hiding each row whose value
    /// is empty.
    /// </summary>
    private void GetOrderParameters(string strParam)
    {
        try
        {
            Hashtable HT = new Hashtable();
            int i = 0;
            char[] delim = { '|' };
            char[] eqDelim = { '=' };
            string[] strOrderParam = strParam.Split(delim);
            if (strOrderParam.Length > 0)
            {
                // The loop stops before the last segment, which assumes a trailing '|'. For
                // "ORDERSIDE=Buy|EXCHANGE=NSE|" the parts are two pairs plus "", and only the
                // pairs are read.
                for (i = 0; i < strOrderParam.Length - 1; i++)
                {
                    string[] strEachPara = strOrderParam[i].Split(eqDelim);
                    // A duplicate key throws in Add, and a segment without '=' throws on index 1;
                    // both reach the catch at the end.
                    HT.Add(strEachPara[0], strEachPara[1]);
                }
            }
            // A key missing from the string gives null here, so ToString throws; the catch logs it
            // and rethrows to DisplayConfirmDiv.
            if (HT["ORDERSIDE"].ToString() == "")
            {
                trOrdSide.Visible = false;
            }
            else
            {
                lblOrdSide.Text = HT["ORDERSIDE"].ToString();
            }
            if (HT["EXCHANGE"].ToString() == "")
            {
                trExchange.Visible = false;
            }
            else
            {
                lblExchange.Text = HT["EXCHANGE"].ToString();
            }
            if (HT["INSTRUMENT"].ToString() == "")
            {
                trInstrument.Visible = false;
            }
            else
            {
                lblInstrument.Text = HT["INSTRUMENT"].ToString();
            }
            if (HT["SYMBOL"].ToString() == "")
            {
                trSymbol.Visible = false;
            }
            else
            {
                lblSymbol.Text = HT["SYMBOL"].ToString();
            }
            // Restores '&' in symbols sent as "AMP;", so "AAMP;B" is shown as "A&B".
            if (HT["SYMBOL"].ToString().IndexOf("AMP;") != -1)
            {
                lblSymbol.Text = HT["SYMBOL"].ToString().Replace("AMP;", "&");
            }
            if (HT["SERIES"].ToString() == "")
            {
                trSeries.Visible = false;
            }
            else
            {
                lblSeries.Text = HT["SERIES"].ToString();
            }
            if (HT["EXPIRYDATE"].ToString() == "")
            {
                trExpDate.Visible = false;
            }
            else
            {
                lblExpDate.Text = HT["EXPIRYDATE"].ToString();
            }
            if (HT["STRIKEPRICE"].ToString() == "")
            {
                trStrPrice.Visible = false;
            }
            else
            {
                lblStrkPrice.Text = HT["STRIKEPRICE"].ToString();
            }
            if (HT["OPTIONTYPE"].ToString() == "")
            {
                trOptType.Visible = false;
            }
            else
            {
                lblOptType.Text = HT["OPTIONTYPE"].ToString();
            }
            if (HT["ORDERTYPE"].ToString() == "")
            {
                trOrdType.Visible = false;
            }
            else
            {
                lblOrdType.Text = HT["ORDERTYPE"].ToString();
            }
            if (HT["PRICE"].ToString() == "")
            {
                trPrice.Visible = false;
            }
            else
            {
                lblPrice.Text = HT["PRICE"].ToString();
            }
            if (HT["QUANTITY"].ToString() == "")
            {
                trQty.Visible = false;
            }
            else
            {
                lblQtyLot.Text = HT["QUANTITY"].ToString();
            }
            if (HT["DISCLOSEDQTY"].ToString() == "")
            {
                trDiscQty.Visible = false;
            }
            else
            {
                lblDiscQty.Text = HT["DISCLOSEDQTY"].ToString();
            }
            if (HT["TRIGGERPRICE"].ToString() == "")
            {
                trTrigPrice.Visible = false;
            }
            else
            {
                lblTrigPrice.Text = HT["TRIGGERPRICE"].ToString();
            }
            if (HT["PROTECTIONPERCENTAGE"].ToString() == "")
            {
                trProt.Visible = false;
            }
            else
            {
                lblProt.Text = HT["PROTECTIONPERCENTAGE"].ToString();
            }
            if (HT["PRODUCTTYPE"].ToString() == "")
            {
                trProdType.Visible = false;
            }
            else
            {
                lblProdType.Text = HT["PRODUCTTYPE"].ToString();
            }
            if (HT["VALIDITY"].ToString() == "")
            {
                trValidity.Visible = false;
            }
            else
            {
                lblValidity.Text = HT["VALIDITY"].ToString();
            }
            if (HT["DAYS"].ToString() == "")
            {
                trDays.Visible = false;
            }
            else
            {
                lblDays.Text = HT["DAYS"].ToString();
            }
            // COL is shown only for NSE non-EQUITIES or NSECDS/BSECDS orders. For DAY validity,
            // "1" shows "OFF" and any other value shows "ON", and other validities show "OFF".
            // Example: NSE, FUTIDX, DAY, COL "0" gives "ON".
            if (HT["COL"].ToString() == "")
            {
                trCOL.Visible = false;
            }
            else
            {
                if ((HT["EXCHANGE"].ToString() == "NSE" && HT["INSTRUMENT"].ToString() != "EQUITIES") || (HT["EXCHANGE"].ToString() == "NSECDS" || HT["EXCHANGE"].ToString() == "BSECDS"))
                {
                    if (HT["VALIDITY"].ToString() == "DAY")
                    {
                        if (HT["COL"].ToString() == "1")
                        {
                            lblCOL.Text = "OFF";
                        }
                        else
                        {
                            lblCOL.Text = "ON";
                        }
                    }
                    else
                    {
                        lblCOL.Text = "OFF";
                    }
                }
                else
                {
                    trCOL.Visible = false;
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry.cs", "SetOrderParameters", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            // Unlike the other methods here, this one rethrows after logging, and
            // DisplayConfirmDiv's catch then logs it again.
            throw ex;
        }

    }

    protected void btnClear_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The message is cleared after ClearOrder so that no earlier error survives the reset.
            ClearOrder();
            lblErrMsg.Text = "";
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "btnClear_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnSubmit_Click(object sender, System.EventArgs e)
    {
        try
        {

            lblErrMsg.Text = "";
            // Nothing happens when page validation fails; the validators report their own
            // messages.
            if (Page.IsValid == true)
            {
                // The price field is adjusted before SubmitOrder reads the form. A result[0] of
                // "0" means success, and any other value puts result[1] into the error label.
                this.OEUC.CheckAndSetPriceField();
                string[] strSubmit = this.OEUC.SubmitOrder();
                if (strSubmit[0] == "0")
                {
                    // Only instruments whose value starts with FUT or OPT are checked against the
                    // banned list; all others go straight to confirmation.
                    if (((HtmlSelect)this.OEUC.FindControl("cboInstName")).Value.StartsWith("FUT") || ((HtmlSelect)this.OEUC.FindControl("cboInstName")).Value.StartsWith("OPT"))
                    {
                        // The segment id comes from the selected exchange text and instrument
                        // value; if any control found by FindControl is missing, the cast result
                        // is null and the exception is logged.
                        string MktSegId = CommonMethods.GetMarketSegmentID(((DropDownList)this.OEUC.FindControl("selEx")).Items[((DropDownList)this.OEUC.FindControl("selEx")).SelectedIndex].Text, ((HtmlSelect)this.OEUC.FindControl("cboInstName")).Value);
                        string strToken = ((HtmlInputHidden)this.OEUC.FindControl("hidToken")).Value;
                        // CheckIfBannedScrip returns "1" on error, which falls through to the
                        // confirm panel just like "0".
                        if (CheckIfBannedScrip(MktSegId, strToken) == "2")
                        {
                            DisplayBannedDiv();
                        }
                        else
                        {
                            this.OEUC.EnableDisableAll(true);
                            DisplayConfirmDiv();
                        }
                    }
                    else
                    {
                        this.OEUC.EnableDisableAll(true);
                        DisplayConfirmDiv();
                    }
                }
                else
                {
                    lblErrMsg.Text = strSubmit[1];
                }
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "btnSubmit_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnConfirm_Click(object sender, System.EventArgs e)
    {
        try
        {
            lblErrMsg.Text = "";
            bool isConfirmSecondAuth = false;
            // The single '&' evaluates both sides. The status flag is set before the check, and
            // VendorId "4" always skips the OTP step.
            if (IsMobileRequest & ConfigManager.CONST_SECONDLEVEL_AUTH_STATUS == "ON")
            {
                Utility.SetAuthenticationStatus(true);
                isConfirmSecondAuth = Utility.CheckSecondLevelAuthStatus(SessionManager.GetLoggedinUser.UserId, SessionManager.GetLoggedinUser.GroupId, false);
                if (SessionManager.GetLoggedinUser.VendorId == "4")
                {
                    isConfirmSecondAuth = false;
                }
            }
            if (isConfirmSecondAuth == true)
            {

                this.ShowHideAuthDetails(true, IsMobileRequest);
            }
            else
            {
                if (Page.IsValid == true)
                {
                    // With no OTP step, the order is placed only if page validation passes.
                    this.ConfirmOrder();
                }
            }
            this.OEUC.EnableDisableCOL();
            // The BuySellChange marker is dropped after a confirm click; Page_Load sets it again
            // on requests that need it.
            if (Session["BuySellChange"] != "")
                Session.Remove("BuySellChange");
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "btnConfirm_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    private void ClearOrder()
    {
        try
        {
            // The submit panel is shown first, then OEUC clears the form, re-enables every input,
            // and applies per-selection enabling last.
            DisplaySubmitDiv();
            this.OEUC.ClearOrder();
            this.OEUC.EnableDisableAll(false);
            this.OEUC.EnableDisableControls();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "ClearOrder", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnCancel_Click(object sender, System.EventArgs e)
    {
        try
        {
            // The "3" value returns the user to the modify panel instead of the submit panel;
            // inputs are re-enabled and then partly disabled again.
            if (this.OEUC.FromPageNo == "3")
                DisplayModifyDiv();
            else
                DisplaySubmitDiv();
            this.OEUC.EnableDisableAll(false);
            this.OEUC.EnableDisableControls();
            this.OEUC.PartlyDisableInput();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "btnCancel_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnAuthenticate_Click(object sender, System.EventArgs e)
    {
        try
        {
            lblErrMsg.Text = string.Empty;
            // An empty PIN stops here, and the order is placed only when AuthenticateUser returns
            // true, which never happens in synchronize mode.
            if (txtOtp1.Value.Trim() != string.Empty)
            {
                if (AuthenticateUser() == true)
                {
                    ConfirmOrder();
                }
            }
            else
            {
                lblErrMsg.Text = "Please enter security pin.";
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry.aspx", "btnAuthenticate_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    private void ConfirmOrder()
    {
        try
        {
            // A result[0] of "0" means the order was accepted; result[1] carries the message in
            // both cases.
            String[] strConfirm = this.OEUC.ConfirmOrder();
            if (strConfirm[0] == "0")
            {
                if (IsTabletRequest)
                {
                    DisplayConfirmDiv();
                }
                else
                {
                    lblErrMsg.Text = strConfirm[1];
                    OEUC.ClearOrder();
                    DisplaySubmitDiv();
                }

                // Hides the OTP panel and restores the entry form after a successful order.
                ShowHideAuthDetails(false, IsMobileRequest);
                this.OEUC.EnableDisableAll(false);
                this.OEUC.EnableDisableControls();
                if (IsTabletRequest)
                {
                    // The empty key registers this startup script only once per page render.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>CloseOrderEntry();</script>");
                }
                // ClearOrder calls DisplaySubmitDiv, so after success the submit panel is the one
                // left visible on every client.
                ClearOrder();
            }
            else
            {
                // On failure the message is shown and the form returns to the panel the user came
                // from, with inputs re-enabled and then partly disabled.
                lblErrMsg.Text = strConfirm[1];
                if (this.OEUC.FromPageNo == "3") //Modify Order
                    DisplayModifyDiv();
                else
                    DisplaySubmitDiv();
                this.OEUC.EnableDisableAll(false);
                this.OEUC.EnableDisableControls();
                this.OEUC.PartlyDisableInput();
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry.aspx", "ConfirmOrder", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Returns true only in authenticate mode, when the service response begins with "0|"; for
    /// example "0|OK" is valid, and "5|Wrong PIN" shows "Wrong PIN".
    /// </summary>
    private bool AuthenticateUser()
    {
        bool isValid = false;
        string strMsg = string.Empty;
        string strOtp = string.Empty;
        string strResponse = string.Empty;

        // An empty hidden value is treated as authenticate mode.
        if (this.hidAction.Value.Trim() == string.Empty)
        {
            this.hidAction.Value = "0";
        }
        try
        {
            User UsrObj = SessionManager.GetLoggedinUser;
            strOtp = txtOtp1.Value.Trim();
            if (this.hidAction.Value == "0")
            {
                strResponse = Utility.Authenticate(UsrObj.UserId, UsrObj.GroupId, strOtp, false, UsrObj.SSOEnabled, UsrObj.SSOAPPId, UsrObj.SSOInstanceId);
                // An empty response leaves isValid false and the message empty; a non-empty
                // response without '|' throws on index 1 and is logged.
                if (strResponse.Length > 0)
                {
                    string[] strPCOTP = strResponse.Split('|');
                    if (strPCOTP[0] == "0")
                    {
                        isValid = true;
                    }
                    else
                    {
                        strMsg = strPCOTP[1];
                    }
                }
            }
            else
            {
                // Synchronize mode sends both OTP boxes, shows the service message, and never
                // marks the user valid.
                string strSyncOtp = txtOtp2.Value;
                strResponse = Utility.Synchronize(UsrObj.UserId, UsrObj.GroupId, strOtp, strSyncOtp);
                if (strResponse.Length > 0)
                {
                    string[] strPCOTP = strResponse.Split('|');
                    strMsg = strPCOTP[1];
                }
            }
            lblErrMsg.Text = strMsg;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry.aspx", "AuthenticateUser", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        return isValid;
    }

    /// <summary>
    /// Toggles between authenticate and synchronize mode, showing the second OTP box only in
    /// synchronize mode and clearing it on each toggle.
    /// </summary>
    protected void hylSync_Click(object sender, System.EventArgs e)
    {
        txtOtp2.Value = "";
        if (this.hidAction.Value == "0")
        {
            this.divSync.Style.Add("display", "block");
            this.hidAction.Value = "1";
        }
        else
        {
            this.divSync.Style.Add("display", "none");
            this.hidAction.Value = "0";
        }
    }

    protected void hpGenerateCipher_Click(object sender, System.EventArgs e)
    {
        try
        {
            User UsrObj = SessionManager.GetLoggedinUser;
            // A response such as "0|A|B" sets the message to "Generated on A at B"; a response
            // with fewer than three parts throws on indexing and is logged.
            string strResponse = Utility.ReGenerateCipherCode(UsrObj.UserId, UsrObj.GroupId, "2");
            string[] strPCOTP = strResponse.Split('|');
            if (strPCOTP[0] == "0" && strPCOTP[1] != "" && strPCOTP[2] != "")
            {
                strCipherOtpMsg = @"Generated on " + strPCOTP[1] + @" at " + strPCOTP[2];
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("LoginDefault.aspx", "hpGenerateCipher_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    private void SetAllowedExchange()
    {
        try
        {
            // Caches the logged-in user in objUser on first use within this request.
            if (objUser == null)
            {
                objUser = SessionManager.GetLoggedinUser;
            }
            strExAllowed = CommonMethods.AllowedExchInst(true, true, true, true, objUser.ExchangesAllowed, objUser.LstMCXSXFIMInstruments, true, false);

        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntryUC", "PopulateDataonPageLoad", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }


    /// <summary>
    /// Lets the user continue to the confirm panel even though the scrip was flagged as banned.
    /// </summary>
    protected void btnBannedConfirm_Click(object sender, EventArgs e)
    {
        try
        {
            lblErrMsg.Text = "";
            OEUC.EnableDisableAll(true);
            DisplayConfirmDiv();
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry", "btnBannedConfirm_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnBannedCancel_Click(object sender, EventArgs e)
    {
        // Cancelling the banned warning resets the form the same way as the Clear button.
        btnClear_Click(sender, e);
    }

    /// <summary>
    /// Returns "2" when the user's preference enables the check and the scrip is banned, "0" when
    /// it is not banned or the check is off, and "1" when an exception occurs, such as a
    /// non-numeric segment id or token.
    /// </summary>
    private string CheckIfBannedScrip(string strMktSegId, string strToken)
    {
        string strRetVal = "0";
        try
        {
            UserPreferences objPref = new UserPreferences();
            bool blnchkBanScrip = objPref.GetBannedScripUserConfig(SessionManager.GetLoggedinUser);
            if (blnchkBanScrip)
            {
                bool blnBanned = CommonMethods.CheckIfBannedScrip(Convert.ToInt32(strMktSegId), Convert.ToInt32(strToken), SessionManager.GetLoggedinUser.UserInfo.OMConString);
                if (blnBanned)
                {
                    strRetVal = "2";
                }
            }
            return strRetVal;
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("OrderEntry.cs", "CheckIfBannedScrip", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            return "1";
        }
    }
}
