/*
 * Runs an order form in two steps. SubmitOrder checks the entered fields in a fixed order, finds
 * exactly one matching scrip and stores the checked order as a Hashtable in view state.
 * ConfirmOrder later places that order, or modifies the order it came from, and then drops it. The
 * exchange and instrument lists come from the session user's allowed exchanges, and the scrip
 * fields are opened or closed by instrument. Modify mode travels between requests in hidFromPageNo
 * and is restored by SetVariablesFromHidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FT.GenericBL;
using FT.TradingBL;

/// <summary>
/// The order entry control: the order's fields, their lists, the checks of an entered order (SubmitOrder),
/// which keeps the checked order in the view state until ConfirmOrder places or modifies it.
/// </summary>
public class UserControls_OrderEntryUC : UserControl
{
    /// <summary>
    /// These keys must match, position for position, the value array built in SubmitOrder, and
    /// formOrderString writes them in this order.
    /// </summary>
    private static readonly string[] arrOrderKeys = { "ORDERSIDE", "EXCHANGE", "INSTRUMENT", "SYMBOL", "SERIES", "EXPIRYDATE", "STRIKEPRICE", "OPTIONTYPE",
        "ORDERTYPE", "PRICE", "QUANTITY", "DISCLOSEDQTY", "TRIGGERPRICE", "PROTECTIONPERCENTAGE", "PRODUCTTYPE", "VALIDITY", "DAYS", "COL" };
    /// <summary>
    /// The order type given to PopulateOrderEntry is kept as text and compared with this value, so
    /// 3 puts the form into modify mode.
    /// </summary>
    private const string MODIFY_PAGE_NO = "3";

    protected DropDownList selBuySell;
    protected DropDownList selEx;
    protected HtmlSelect cboInstName;
    protected TextBox txtSymbol;
    protected TextBox txtSeries;
    protected TextBox txtExpiryDate;
    protected TextBox txtStrikePrice;
    protected DropDownList selOptType;
    protected DropDownList selOrderType;
    protected TextBox txtQty;
    protected TextBox txtPrice;
    protected TextBox txtDiscQty;
    protected TextBox txtTrigPrice;
    protected TextBox txtProt;
    protected DropDownList selProductType;
    protected DropDownList selValidity;
    protected TextBox txtDays;
    protected HtmlTableRow trCOLEntry;
    protected DropDownList selCOL;
    protected TextBox txtClientId;
    protected HtmlInputHidden hidToken;
    protected HtmlInputHidden hidMktSegId;
    protected HtmlInputHidden hidFromPageNo;
    protected HtmlInputHidden hidOrderNo;

    /// <summary>
    /// This field lives only for the current request. On a postback, SetVariablesFromHidden has to
    /// copy it back from hidFromPageNo before FromPageNo, PartlyDisableInput or SubmitOrder can see
    /// modify mode.
    /// </summary>
    private string strFromPageNo = string.Empty;

    public string RequestMarketSegment { get; set; }
    public bool IsMobileDevice { get; set; }
    public bool IsTabletDevice { get; set; }

    /// <summary>The page the order came from: "3" when an order is being modified.</summary>
    public string FromPageNo
    {
        get { return strFromPageNo; }
    }

    public void SetVariablesFromHidden()
    {
        strFromPageNo = hidFromPageNo.Value;
    }

    public void PopulateBuySell()
    {
        // Entries are added only to an empty list, so repeated calls do not duplicate them.
        if (selBuySell.Items.Count == 0)
        {
            selBuySell.Items.Add(new ListItem("BUY", "1"));
            selBuySell.Items.Add(new ListItem("SELL", "2"));
        }
    }

    /// <summary>The order type of a new order: the first of the list.</summary>
    public void PopulateOrderType()
    {
        PopulateOrderTypes();
        // FillFromSetting always leaves at least one item, so index 0 exists.
        selOrderType.SelectedIndex = 0;
    }

    public void PopulateOrderTypes()
    {
        FillFromSetting(selOrderType, ConfigManager.ORDER_TYPES);
    }

    public void PopulateProductTypes()
    {
        FillFromSetting(selProductType, ConfigManager.PRODUCT_TYPES);
    }

    public void PopulateValidity()
    {
        FillFromSetting(selValidity, ConfigManager.VALIDITIES);
    }

    private static void FillFromSetting(ListControl lstControl, string strSetting)
    {
        if (lstControl.Items.Count == 0)
            foreach (string strItem in strSetting.Split(','))
                lstControl.Items.Add(strItem.Trim());
    }

    /// <summary>The user's allowed exchanges and their instruments, by exchange.</summary>
    private Dictionary<string, string[]> GetAllowedExchanges()
    {
        User objUser = SessionManager.GetLoggedinUser;
        Dictionary<string, string[]> dicExchanges = new Dictionary<string, string[]>();
        // All four kinds and the FIM instruments are asked for with instruments included, so every
        // entry has the "EXCHANGE:INST,..." form that the split below relies on.
        string strAllowed = CommonMethods.AllowedExchInst(true, true, true, true, objUser.ExchangesAllowed, objUser.LstMCXSXFIMInstruments, true, false);
        foreach (string strExchange in strAllowed.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] arrExchange = strExchange.Split(':');
            // arrExchange[1] always exists here, because AllowedExchInst emits only exchanges with
            // at least one instrument when blnExchangeOnly is false.
            dicExchanges[arrExchange[0]] = arrExchange[1].Split(',');
        }
        return dicExchanges;
    }

    /// <summary>Fills the exchanges (once) and the instruments of the selected exchange, then selects strExchange and strInstrument if given.</summary>
    private void FillExchangeInstruments(string strExchange, string strInstrument)
    {
        Dictionary<string, string[]> dicExchanges = GetAllowedExchanges();
        // The exchange list is built only once. Later calls only change the selection and rebuild
        // the instruments of the selected exchange.
        if (selEx.Items.Count == 0)
        {
            foreach (string strAllowed in dicExchanges.Keys)
            {
                selEx.Items.Add(strAllowed);
                // With no exchange given, the first allowed exchange that has an instrument
                // mapping to RequestMarketSegment becomes the choice. For example, "512" picks NSE
                // through EQUITIES.
                if (string.IsNullOrEmpty(strExchange) && !string.IsNullOrEmpty(RequestMarketSegment)
                    && Array.Exists(dicExchanges[strAllowed], strInst => CommonMethods.GetMarketSegmentID(strAllowed, strInst) == RequestMarketSegment))
                    strExchange = strAllowed;
            }
        }
        // When strExchange matches nothing, SelectItem keeps the current selection, which for a
        // new list is its first item.
        SelectItem(selEx, strExchange);
        // The instruments are rebuilt from scratch so they belong to the exchange now selected.
        cboInstName.Items.Clear();
        if (selEx.SelectedItem != null)
            foreach (string strInst in dicExchanges[selEx.SelectedValue])
                cboInstName.Items.Add(strInst);
        if (!string.IsNullOrEmpty(strInstrument) && cboInstName.Items.FindByValue(strInstrument) != null)
            cboInstName.Value = strInstrument;
    }

    private static void SelectItem(ListControl lstControl, string strValue)
    {
        // An item is matched by value first and then by its display text, so both "1" and "BUY"
        // select the buy item. A null value matches only an item whose value or text is empty.
        ListItem objItem = lstControl.Items.FindByValue(strValue ?? string.Empty) ?? lstControl.Items.FindByText(strValue ?? string.Empty);
        if (objItem != null)
            lstControl.SelectedValue = objItem.Value;
    }

    /// <summary>On every load: fills the lists that are still empty (exchanges and their instruments, buy/sell).</summary>
    public void PopulateDataonPageLoad()
    {
        PopulateBuySell();
        // The instrument-dependent fields are set only when the exchanges are first filled. On
        // later loads the lists and their selections stay as they are.
        if (selEx.Items.Count == 0)
        {
            FillExchangeInstruments(string.Empty, string.Empty);
            EnableDisableControls();
        }
    }

    /// <summary>Exchanges, instruments, product types and validities of the mobile form, with the given selections.</summary>
    public void PopulateExInstProdTypeValdforMobile(string strExchange, string strInstrument, string strBuySell)
    {
        PopulateBuySell();
        SelectItem(selBuySell, strBuySell);
        FillExchangeInstruments(strExchange, strInstrument);
        PopulateProductTypes();
        PopulateValidity();
        EnableDisableControls();
    }

    /// <summary>A new order's product type: delivery (CNC) for equities, NRML for the rest.</summary>
    public void SetDefaultProductType()
    {
        // The default is set only on the first load of a new order. A postback or a modify keeps
        // the product type already chosen.
        if (!Page.IsPostBack && FromPageNo != MODIFY_PAGE_NO)
            SelectDefaultProductType();
    }

    private void SelectDefaultProductType()
    {
        // If "CNC" or "NRML" is not among the product types, SelectItem leaves the selection
        // unchanged.
        SelectItem(selProductType, cboInstName.Value == "EQUITIES" ? "CNC" : "NRML");
    }

    public void FillClientID()
    {
        if (txtClientId.Text.Length == 0)
            txtClientId.Text = SessionManager.GetLoggedinUser.UserId;
    }

    /// <summary>The signed-in trader orders for himself: the client id is not editable.</summary>
    public void GetLoggedInMode()
    {
        txtClientId.ReadOnly = true;
    }

    /// <summary>The COL row shows unless the version is SP16B.</summary>
    public void EnableDisableCOL()
    {
        // Any value other than the exact "ON", a missing key included, shows the row.
        trCOLEntry.Visible = ConfigManager.VERSION_IS_SP16B != "ON";
    }

    public void EnableDisableControls()
    {
        EnableDisableControls(selEx.SelectedValue, cboInstName.Value);
    }

    /// <summary>Only the scrip fields that the instrument has are open: series for equities, expiry for derivatives, strike and option type for options.</summary>
    public void EnableDisableControls(string strExchange, string strInstrument)
    {
        bool blnEquity = strInstrument == "EQUITIES";
        // Options are recognised by the "OPT" prefix, so OPTIDX, OPTSTK and OPTCUR all open strike
        // and option type. An empty instrument closes every scrip field.
        bool blnOption = strInstrument.StartsWith("OPT");
        SetEnabled(txtSeries, blnEquity);
        SetEnabled(txtExpiryDate, !blnEquity && strInstrument.Length > 0);
        SetEnabled(txtStrikePrice, blnOption);
        selOptType.Enabled = blnOption;
        // Closing the option type also resets it to its first item, so SubmitOrder filters by that
        // item's value rather than an earlier choice.
        if (!blnOption)
            selOptType.SelectedIndex = 0;
        // This runs last so that modify mode overrides the enabling done above.
        PartlyDisableInput();
    }

    private static void SetEnabled(TextBox txtField, bool blnEnabled)
    {
        txtField.Enabled = blnEnabled;
        // A closed field is also emptied, so its old text never reaches the scrip lookup in
        // SubmitOrder.
        if (!blnEnabled)
            txtField.Text = string.Empty;
    }

    /// <summary>While an order is modified its scrip and side cannot change.</summary>
    public void PartlyDisableInput()
    {
        if (FromPageNo != MODIFY_PAGE_NO)
            return;
        selBuySell.Enabled = selEx.Enabled = selOptType.Enabled = false;
        // cboInstName is an HtmlSelect, so it is closed through Disabled rather than Enabled.
        cboInstName.Disabled = true;
        txtSymbol.Enabled = txtSeries.Enabled = txtExpiryDate.Enabled = txtStrikePrice.Enabled = false;
    }

    /// <summary>Disables (true) or enables every input of the form.</summary>
    public void EnableDisableAll(bool blnDisable)
    {
        // txtClientId and the hidden fields are not in this list, so their state is left as it is.
        foreach (WebControl ctlInput in new WebControl[] { selBuySell, selEx, txtSymbol, txtSeries, txtExpiryDate, txtStrikePrice, selOptType, selOrderType,
            txtQty, txtPrice, txtDiscQty, txtTrigPrice, txtProt, selProductType, selValidity, txtDays, selCOL })
            ctlInput.Enabled = !blnDisable;
        cboInstName.Disabled = blnDisable;
    }

    public void ShowHideOrderEntry(bool blnShow)
    {
        // FindControl searches only this control's naming container for divOrderEntry.
        FindControl("divOrderEntry").Visible = blnShow;
    }

    protected void selEx_SelectedIndexChanged(object sender, EventArgs e)
    {
        // No instrument is passed, so the first instrument of the new exchange stays selected and
        // the fields are then set for it.
        FillExchangeInstruments(selEx.SelectedValue, string.Empty);
        EnableDisableControls();
    }

    protected void cboInstName_ServerChange(object sender, EventArgs e)
    {
        EnableDisableControls();
    }

    /// <summary>
    /// Fills the form with an order: a scrip for a new order (strPrice then carries the net quantity to square off),
    /// or, when intOrderType is 3, the order being modified.
    /// </summary>
    public void PopulateOrderEntry(string strBuySell, string strExchange, string strInstrument, string strSymbol, string strSeries,
        string strExpiryDate, string strStrikePrice, string strOptionType, string strMarketLot, string strPriceTick, string strDecimalLocator,
        string strToken, int intMktSegId, int intOrderType, string strPrice, string strQty, string strProductType, string strExchOrderNo,
        string strGatewayOrderNo, string strOrderType, string strValidity, string strDays, string strAMOID, string strTriggerPrice,
        string strDiscQty, string strOrderTime, string strParticipantId, string strSPOS, string strPOS, string strCOL, string strMSXFIMParameters)
    {
        SelectItem(selBuySell, strBuySell);
        FillExchangeInstruments(strExchange, strInstrument);
        txtSymbol.Text = strSymbol;
        txtSeries.Text = strSeries;
        txtExpiryDate.Text = strExpiryDate;
        txtStrikePrice.Text = strStrikePrice;
        SelectItem(selOptType, strOptionType);
        hidToken.Value = strToken;
        hidMktSegId.Value = intMktSegId.ToString();
        // The order type is kept both in the hidden field, which survives the postback, and in
        // strFromPageNo for the rest of this request.
        hidFromPageNo.Value = strFromPageNo = intOrderType.ToString();
        // Only modify mode copies the order's own values. The gateway order number goes into
        // hidOrderNo, and SubmitOrder stores it as ORDERNO.
        if (intOrderType.ToString() == MODIFY_PAGE_NO)
        {
            hidOrderNo.Value = strGatewayOrderNo;
            txtPrice.Text = strPrice;
            txtQty.Text = strQty;
            SelectItem(selProductType, strProductType);
            SelectItem(selOrderType, strOrderType);
            SelectItem(selValidity, strValidity);
            txtDays.Text = strDays;
            txtTrigPrice.Text = strTriggerPrice;
            txtDiscQty.Text = strDiscQty;
            SelectItem(selCOL, strCOL);
        }
        else
        {
            int intNetQty;
            // For a new order, strPrice carries a signed net position, so "-150" fills a quantity
            // of 150. Zero, empty or non-integer text leaves the quantity unchanged.
            if (int.TryParse(strPrice, out intNetQty) && intNetQty != 0)
                txtQty.Text = Math.Abs(intNetQty).ToString();
        }
    }

    /// <summary>A market order has no price.</summary>
    public void CheckAndSetPriceField()
    {
        // Only the exact value "MKT" clears the price.
        if (selOrderType.SelectedValue == "MKT")
            txtPrice.Text = string.Empty;
    }

    private static bool IsPositive(string strValue, out decimal decValue)
    {
        // Parsing uses '.' as the decimal point whatever the server culture. Zero, negative and
        // unparseable input all return false.
        return decimal.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue) && decValue > 0;
    }

    /// <summary>Checks the entered order and finds its scrip: {"0", ""} and the order kept for ConfirmOrder, else {code, message}.</summary>
    public string[] SubmitOrder()
    {
        string strSymbol = txtSymbol.Text.Trim();
        decimal decQty, decPrice, decValue;
        // The checks run in a fixed order and the first failure returns at once, so an empty
        // symbol together with an empty quantity reports only code 9.
        if (strSymbol.Length == 0)
            return new[] { "9", MsgManager.GetMsgCodeValue("OE9") };
        if (txtQty.Text.Trim().Length == 0)
            return new[] { "1", MsgManager.GetMsgCodeValue("OE1") };
        // A fractional quantity such as 2.5 differs from its truncation and returns code 2.
        if (!IsPositive(txtQty.Text.Trim(), out decQty) || decQty != decimal.Truncate(decQty))
            return new[] { "2", MsgManager.GetMsgCodeValue("OE2") };
        string strInstrument = cboInstName.Value;
        // An unmapped exchange gives "0", and the lookup then ignores the segment.
        string strMktSegId = CommonMethods.GetMarketSegmentID(selEx.SelectedValue, strInstrument);
        Scrip objFilter = new Scrip
        {
            MarketSegmentId = Convert.ToInt32(strMktSegId), InstrumentName = strInstrument, Symbol = strSymbol,
            Series = txtSeries.Text.Trim(), ExpiryDate = txtExpiryDate.Text.Trim(), OptionType = selOptType.SelectedValue
        };
        Collection<Scrip> colScrips = Scrip.GetLookupFromDb(SessionManager.GetLoggedinUser.UserInfo.OMConString, objFilter);
        List<Scrip> lstMatches = new List<Scrip>();
        if (colScrips != null)
            foreach (Scrip objFound in colScrips)
                if (!IsPositive(txtStrikePrice.Text.Trim(), out decValue) || decValue == decimal.Parse(CommonMethods.ConvertToRe(objFound.StrikePrice), CultureInfo.InvariantCulture))
                    lstMatches.Add(objFound);
        // No match and several matches both give code 8, so the scrip fields must narrow the
        // search to exactly one scrip.
        if (lstMatches.Count != 1)
            return new[] { "8", MsgManager.GetMsgCodeValue("OE8") };
        Scrip objScrip = lstMatches[0];
        // The quantity must be a whole multiple of the lot. With a lot of 50, a quantity of 75
        // fails with code 3 and 100 passes.
        if (decQty % Convert.ToInt32(objScrip.MarketLot) != 0)
            return new[] { "3", string.Format(MsgManager.GetMsgCodeValue("OE3"), objScrip.MarketLot) };
        string strOrderType = selOrderType.SelectedValue;
        if (strOrderType != "MKT")
        {
            if (!IsPositive(txtPrice.Text.Trim(), out decPrice))
                return new[] { "4", MsgManager.GetMsgCodeValue("OE4") };
            // The rupee price is turned into paise and checked against the tick, which is also
            // held in paise. With tick 5, 100.05 (10005) passes and 100.03 (10003) fails.
            if (decPrice * 100 % Convert.ToInt32(objScrip.PriceTick) != 0)
                return new[] { "5", string.Format(MsgManager.GetMsgCodeValue("OE5"), CommonMethods.ConvertToRe(objScrip.PriceTick)) };
        }
        // Only SL orders need a trigger price; for other types the trigger text is stored
        // unchecked.
        if (strOrderType == "SL" && !IsPositive(txtTrigPrice.Text.Trim(), out decValue))
            return new[] { "6", MsgManager.GetMsgCodeValue("OE6") };
        // The disclosed quantity is optional, but when given it must lie between 0 and the order
        // quantity.
        if (txtDiscQty.Text.Trim().Length > 0 && (!decimal.TryParse(txtDiscQty.Text.Trim(), out decValue) || decValue < 0 || decValue > decQty))
            return new[] { "7", MsgManager.GetMsgCodeValue("OE7") };
        if (selValidity.SelectedValue == "GTD" && !IsPositive(txtDays.Text.Trim(), out decValue))
            return new[] { "10", MsgManager.GetMsgCodeValue("OE10") };

        // From here on, the hidden fields carry the matched scrip rather than what was typed.
        hidToken.Value = objScrip.TokenNo.ToString();
        hidMktSegId.Value = strMktSegId;
        Hashtable htOrder = new Hashtable();
        // Symbol, series, expiry and option type come from the matched scrip, not the text boxes,
        // and the strike is stored in rupees. Days and COL are blanked when they do not apply.
        string[] arrValues = { selBuySell.SelectedItem.Text, selEx.SelectedValue, strInstrument, objScrip.Symbol, objScrip.Series, objScrip.ExpiryDate,
            objScrip.StrikePrice.Length > 0 ? CommonMethods.ConvertToRe(objScrip.StrikePrice) : string.Empty, objScrip.OptionType, strOrderType,
            txtPrice.Text.Trim(), decQty.ToString(), txtDiscQty.Text.Trim(), txtTrigPrice.Text.Trim(), txtProt.Text.Trim(), selProductType.SelectedValue,
            selValidity.SelectedValue, selValidity.SelectedValue == "GTD" ? txtDays.Text.Trim() : string.Empty, trCOLEntry.Visible ? selCOL.SelectedValue : string.Empty };
        for (int i = 0; i < arrOrderKeys.Length; i++)
            htOrder[arrOrderKeys[i]] = arrValues[i];
        // These keys are not in arrOrderKeys, so formOrderString leaves them out, while
        // ConfirmOrder reads them.
        htOrder["TOKEN"] = hidToken.Value;
        htOrder["SEGMENT"] = strMktSegId;
        htOrder["FROMPAGENO"] = FromPageNo;
        htOrder["ORDERNO"] = hidOrderNo.Value;
        // View state carries the checked order across the postback to the confirm step.
        ViewState["Order"] = htOrder;
        return new[] { "0", string.Empty };
    }

    /// <summary>The checked order as KEY=value| pairs ('&amp;' in the symbol written AMP;).</summary>
    public string formOrderString()
    {
        Hashtable htOrder = (Hashtable)ViewState["Order"];
        string strOrder = string.Empty;
        foreach (string strKey in arrOrderKeys)
            strOrder += strKey + "=" + htOrder[strKey].ToString().Replace("&", "AMP;") + "|";
        return strOrder;
    }

    /// <summary>Places the checked order, or modifies the order it came from: {"0", message with the order number}, else {code, message}.</summary>
    public string[] ConfirmOrder()
    {
        Hashtable htOrder = (Hashtable)ViewState["Order"];
        // Without a checked order, for example after a confirm has already completed, code 1 is
        // returned.
        if (htOrder == null)
            return new[] { "1", MsgManager.GetMsgCodeValue("OE102") };
        User objUser = SessionManager.GetLoggedinUser;
        string strOrderNo = htOrder["ORDERNO"].ToString();
        string[] arrResult;
        // The mode comes from the FROMPAGENO stored when the order was checked, not from the
        // current form.
        if (htOrder["FROMPAGENO"].ToString() == MODIFY_PAGE_NO)
            arrResult = OrderDetails.ModifyOrder(objUser, strOrderNo, htOrder)
                ? new[] { "0", string.Format(MsgManager.GetMsgCodeValue("OE101"), strOrderNo) }
                : new[] { "2", string.Format(MsgManager.GetMsgCodeValue("OE103"), strOrderNo) };
        else
            arrResult = new[] { "0", string.Format(MsgManager.GetMsgCodeValue("OE100"), OrderDetails.PlaceOrder(objUser, htOrder)) };
        // The order is removed whatever the outcome, so confirming the same order again returns
        // code 1.
        ViewState.Remove("Order");
        return arrResult;
    }

    /// <summary>Empties the form for a new order; an order already checked stays for ConfirmOrder.</summary>
    public void ClearOrder()
    {
        foreach (TextBox txtField in new[] { txtSymbol, txtSeries, txtExpiryDate, txtStrikePrice, txtQty, txtPrice, txtDiscQty, txtTrigPrice, txtProt, txtDays })
            txtField.Text = string.Empty;
        foreach (ListControl lstField in new ListControl[] { selBuySell, selEx, selOptType, selOrderType, selValidity, selCOL })
            lstField.SelectedIndex = lstField.Items.Count > 0 ? 0 : -1;
        // Clearing the hidden page number and strFromPageNo ends modify mode, so the next order is
        // treated as new.
        hidToken.Value = hidMktSegId.Value = hidFromPageNo.Value = hidOrderNo.Value = strFromPageNo = string.Empty;
        // Rebuilds the instruments of the first exchange and then selects the matching default
        // product type.
        FillExchangeInstruments(selEx.SelectedValue, string.Empty);
        SelectDefaultProductType();
    }
}
