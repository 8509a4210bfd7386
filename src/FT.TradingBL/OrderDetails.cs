/*
 * Reads, inserts and updates rows of the orders table through DataAccess, always on the user's
 * UserInfo.OMConString. The constructor loads one open order of the user, joined with its scrip
 * row, into read-only properties. PlaceOrder inserts a row and returns the generated order_id, and
 * ModifyOrder rewrites the editable columns of an open order and reports whether one matched. Both
 * writers get their SQL parameters from OrderParameters as one flat array that alternates name and
 * value. ORDER_COLUMNS fixes the column order that PlaceOrder's VALUES list must follow.
 */
using System;
using System.Collections;
using System.Data;
using FT.GenericBL;

namespace FT.TradingBL
{
    /// <summary>
    /// An order of the OM database (table orders). The order-management server is not rebuilt:
    /// orders are placed and modified in that table, and read back from it.
    /// </summary>
    public class OrderDetails
    {
        private const string ORDER_COLUMNS = "buy_sell, exchange_name, instrument_name, symbol, series, expiry_date, strike_price, option_type,"
            + " token, market_segment_id, order_type, price, quantity, pending_qty, disclosed_qty, trigger_price, protection, product_type, validity, days, col";

        /// <summary>
        /// Stays false when the query finds no row. Every other property is then left at its
        /// default: null for the strings and 0 for MappedMarketSegmentId.
        /// </summary>
        public bool SuccessfullyRetrieved { get; private set; }
        public string OrderId { get; private set; }
        public string BuyOrSell { get; private set; }
        public string ExchangeName { get; private set; }
        public string InstrumentName { get; private set; }
        public string Symbol { get; private set; }
        public string Series { get; private set; }
        public string Expirydate { get; private set; }
        public string StrikePrice { get; private set; }
        public string OptionType { get; private set; }
        public string MarketLot { get; private set; }
        public string PriceTick { get; private set; }
        public string DecimalLocator { get; private set; }
        public string Token { get; private set; }
        public int MappedMarketSegmentId { get; private set; }
        public string Price { get; private set; }
        public string PendingQty { get; private set; }
        public string ProductTypeText { get; private set; }
        public string ExchangeOrderNo { get; private set; }
        public string GatewayOrderNo { get; private set; }
        public string OrderTypeText { get; private set; }
        public string ValidityText { get; private set; }
        public string Days { get; private set; }
        public string AMOID { get; private set; }
        public string TriggerPrice { get; private set; }
        public string DisclosedQty { get; private set; }
        public string OrderTimeInSec { get; private set; }
        public string ParticipantID { get; private set; }
        public string SPOS { get; private set; }
        public string POS { get; private set; }
        public string COL { get; private set; }
        public string MSXFIMYieldParameters { get; private set; }

        /// <summary>Reads the user's open order strOrderId; SuccessfullyRetrieved tells whether it was found.</summary>
        public OrderDetails(string strOrderId, User objUser, bool blnIsMobile)
        {
            // Matches only when the order belongs to objUser, is still OPEN and has a scrips row
            // with the same token and segment, so another user's order or a traded one is not
            // found. A strOrderId that is not a number throws FormatException before the query
            // runs. order_time is created_at as whole epoch seconds.
            DataTable dtOrder = DataAccess.GetTable(objUser.UserInfo.OMConString,
                "SELECT o.*, extract(epoch FROM o.created_at)::bigint AS order_time, s.market_lot, s.price_tick, s.decimal_locator, s.spos, s.pre_open, s.msxfim_parameters"
                + " FROM orders o JOIN scrips s ON s.token = o.token AND s.market_segment_id = o.market_segment_id"
                + " WHERE o.order_id = @id AND o.user_id = @user AND o.status = 'OPEN'",
                "id", Convert.ToInt64(strOrderId), "user", objUser.UserId);
            // With no row the constructor returns early, and callers must check
            // SuccessfullyRetrieved before using any property.
            if (dtOrder.Rows.Count == 0)
                return;
            // Only the first row is read.
            DataRow dr = dtOrder.Rows[0];
            OrderId = dr["order_id"].ToString();
            BuyOrSell = dr["buy_sell"].ToString();
            ExchangeName = dr["exchange_name"].ToString();
            InstrumentName = dr["instrument_name"].ToString();
            Symbol = dr["symbol"].ToString();
            Series = dr["series"].ToString();
            Expirydate = dr["expiry_date"].ToString();
            StrikePrice = dr["strike_price"].ToString();
            OptionType = dr["option_type"].ToString();
            MarketLot = dr["market_lot"].ToString();
            PriceTick = dr["price_tick"].ToString();
            DecimalLocator = dr["decimal_locator"].ToString();
            Token = dr["token"].ToString();
            MappedMarketSegmentId = Convert.ToInt32(dr["market_segment_id"]);
            Price = dr["price"].ToString();
            PendingQty = dr["pending_qty"].ToString();
            ProductTypeText = dr["product_type"].ToString();
            // The table keeps no exchange order number, AMO id or participant, so these are set to
            // empty strings, and the gateway order number reuses the table's order_id.
            ExchangeOrderNo = string.Empty;
            GatewayOrderNo = OrderId;
            OrderTypeText = dr["order_type"].ToString();
            ValidityText = dr["validity"].ToString();
            Days = dr["days"].ToString();
            AMOID = string.Empty;
            TriggerPrice = dr["trigger_price"].ToString();
            DisclosedQty = dr["disclosed_qty"].ToString();
            OrderTimeInSec = dr["order_time"].ToString();
            ParticipantID = string.Empty;
            SPOS = dr["spos"].ToString();
            // POS takes the scrip's pre_open column, not a column of the order.
            POS = dr["pre_open"].ToString();
            COL = dr["col"].ToString();
            MSXFIMYieldParameters = dr["msxfim_parameters"].ToString();
            SuccessfullyRetrieved = true;
        }

        /// <summary>Places the order (keys of the order entry's order string, with TOKEN and SEGMENT); returns its number.</summary>
        public static string PlaceOrder(User objUser, Hashtable htOrder)
        {
            // The RETURNING clause makes ExecuteScalar give the new order_id, and ToString returns
            // it as text, for example "1001". htOrder must hold every key that OrderParameters
            // reads.
            return DataAccess.ExecuteScalar(objUser.UserInfo.OMConString,
                "INSERT INTO orders (user_id, " + ORDER_COLUMNS + ") VALUES (@user, @side, @exchange, @inst, @symbol, @series, @expiry, @strike, @opttype,"
                + " @token, @seg, @ordtype, @price, @qty, @qty, @discqty, @trigprice, @prot, @prodtype, @validity, @days, @col) RETURNING order_id",
                OrderParameters(objUser, htOrder)).ToString();
        }

        /// <summary>Modifies the user's open order strOrderId to the given values; false when there is no such order.</summary>
        public static bool ModifyOrder(User objUser, string strOrderId, Hashtable htOrder)
        {
            // Reuses the insert's parameters even though the UPDATE changes only order_type
            // through col. Side, exchange, symbol, token and segment of an existing order are
            // never changed by a modify.
            object[] arrParams = OrderParameters(objUser, htOrder);
            // Appends the "id" pair: the 42 entries from OrderParameters (21 pairs) become 44,
            // with the name at index 42 and the value at index 43.
            Array.Resize(ref arrParams, arrParams.Length + 2);
            arrParams[arrParams.Length - 2] = "id";
            arrParams[arrParams.Length - 1] = Convert.ToInt64(strOrderId);
            // The WHERE clause again limits the update to this user's OPEN order. When nothing
            // matches, RETURNING yields no row, ExecuteScalar gives null and the method returns
            // false, so an order that traded meanwhile is reported as not modified.
            return DataAccess.ExecuteScalar(objUser.UserInfo.OMConString,
                "UPDATE orders SET order_type = @ordtype, price = @price, quantity = @qty, pending_qty = @qty, disclosed_qty = @discqty,"
                + " trigger_price = @trigprice, protection = @prot, product_type = @prodtype, validity = @validity, days = @days, col = @col,"
                + " modified_at = now() WHERE order_id = @id AND user_id = @user AND status = 'OPEN' RETURNING order_id", arrParams) != null;
        }

        private static object[] OrderParameters(User objUser, Hashtable htOrder)
        {
            // ORDERSIDE "BUY" becomes "1" and any other text, such as "SELL", becomes "2", while a
            // missing ORDERSIDE throws NullReferenceException. TOKEN, SEGMENT and QUANTITY go
            // through Convert.ToInt32, so non-numeric text throws. Every other value passes
            // through as the hashtable's object, and null when its key is absent.
            return new object[] { "user", objUser.UserId, "side", htOrder["ORDERSIDE"].ToString() == "BUY" ? "1" : "2",
                "exchange", htOrder["EXCHANGE"], "inst", htOrder["INSTRUMENT"], "symbol", htOrder["SYMBOL"], "series", htOrder["SERIES"],
                "expiry", htOrder["EXPIRYDATE"], "strike", htOrder["STRIKEPRICE"], "opttype", htOrder["OPTIONTYPE"],
                "token", Convert.ToInt32(htOrder["TOKEN"]), "seg", Convert.ToInt32(htOrder["SEGMENT"]), "ordtype", htOrder["ORDERTYPE"],
                "price", htOrder["PRICE"], "qty", Convert.ToInt32(htOrder["QUANTITY"]), "discqty", htOrder["DISCLOSEDQTY"],
                "trigprice", htOrder["TRIGGERPRICE"], "prot", htOrder["PROTECTIONPERCENTAGE"], "prodtype", htOrder["PRODUCTTYPE"],
                "validity", htOrder["VALIDITY"], "days", htOrder["DAYS"], "col", htOrder["COL"] };
        }
    }
}
