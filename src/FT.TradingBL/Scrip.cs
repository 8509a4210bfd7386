/*
 * Loads scrips from the scrips table by a filter Scrip, where every zero or empty field of the
 * filter means any value. Each row is mapped into a new Scrip, with the integer columns converted
 * to int and all other columns to strings. The order entry control fills the filter from its form
 * and then narrows the result further by strike price in memory.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using FT.GenericBL;

namespace FT.TradingBL
{
    /// <summary>A scrip of the scrip master (table scrips); prices are held in paise.</summary>
    public class Scrip
    {
        public int TokenNo { get; set; }
        public int MarketSegmentId { get; set; }
        public int MapMarketSegmentId { get; set; }
        public string ExchangeName { get; set; }
        public string InstrumentName { get; set; }
        public string Symbol { get; set; }
        public string Series { get; set; }
        public string ExpiryDate { get; set; }
        public string StrikePrice { get; set; }
        public string OptionType { get; set; }
        public string MarketLot { get; set; }
        public string PriceTick { get; set; }
        public string DecimalLocator { get; set; }
        public string SPOS { get; set; }
        public string PreOpen { get; set; }
        public string MSXFIMParameters { get; set; }

        /// <summary>The scrips matching every field set in objFilter; null when none matches.</summary>
        public static Collection<Scrip> GetLookupFromDb(string strConString, Scrip objFilter)
        {
            // Each condition has the form "(@p = 0 OR column = @p)" or "(@p = '' OR ...)", so one
            // fixed statement serves any mix of set and unset fields, and null strings are sent as
            // "" to fall into the unset branch. Symbol, series and expiry compare
            // case-insensitively, while instrument and option type must match exactly. StrikePrice
            // is not part of the query.
            DataTable dtScrips = DataAccess.GetTable(strConString,
                "SELECT * FROM scrips WHERE (@token = 0 OR token = @token) AND (@seg = 0 OR market_segment_id = @seg)"
                + " AND (@symbol = '' OR upper(symbol) = upper(@symbol)) AND (@series = '' OR upper(series) = upper(@series))"
                + " AND (@inst = '' OR instrument_name = @inst) AND (@expiry = '' OR upper(expiry_date) = upper(@expiry))"
                + " AND (@opttype = '' OR option_type = @opttype) ORDER BY token",
                "token", objFilter.TokenNo, "seg", objFilter.MarketSegmentId, "symbol", objFilter.Symbol ?? "",
                "series", objFilter.Series ?? "", "inst", objFilter.InstrumentName ?? "", "expiry", objFilter.ExpiryDate ?? "",
                "opttype", objFilter.OptionType ?? "");
            // Callers get null, not an empty collection, when nothing matches.
            if (dtScrips.Rows.Count == 0)
                return null;
            Collection<Scrip> colScrips = new Collection<Scrip>();
            foreach (DataRow dr in dtScrips.Rows)
            {
                // Convert.ToInt32 throws on a DBNull in the three integer columns, while ToString
                // turns a DBNull in a text column into an empty string.
                colScrips.Add(new Scrip
                {
                    TokenNo = Convert.ToInt32(dr["token"]),
                    MarketSegmentId = Convert.ToInt32(dr["market_segment_id"]),
                    MapMarketSegmentId = Convert.ToInt32(dr["map_market_segment_id"]),
                    ExchangeName = dr["exchange_name"].ToString(),
                    InstrumentName = dr["instrument_name"].ToString(),
                    Symbol = dr["symbol"].ToString(),
                    Series = dr["series"].ToString(),
                    ExpiryDate = dr["expiry_date"].ToString(),
                    StrikePrice = dr["strike_price"].ToString(),
                    OptionType = dr["option_type"].ToString(),
                    MarketLot = dr["market_lot"].ToString(),
                    PriceTick = dr["price_tick"].ToString(),
                    DecimalLocator = dr["decimal_locator"].ToString(),
                    SPOS = dr["spos"].ToString(),
                    PreOpen = dr["pre_open"].ToString(),
                    MSXFIMParameters = dr["msxfim_parameters"].ToString()
                });
            }
            return colScrips;
        }
    }
}
