/*
 * Maps exchanges and instruments to market segments, formats stored prices as rupee strings and
 * builds the allowed exchange list of a user. Each exchange's instrument entry holds four arrays
 * in the fixed order equity, derivative, currency, commodity, and AllowedExchInst indexes them by
 * position against its four flags. The order entry control splits that output on '|' and ':' and
 * feeds the parts back into GetMarketSegmentID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FT.GenericBL;

namespace FT.TradingBL
{
    public static class CommonMethods
    {
        /// <summary>The instruments each exchange trades, by kind: equity, derivative, currency, commodity.</summary>
        private static readonly Dictionary<string, string[][]> dicExchangeInstruments = new Dictionary<string, string[][]>
        {
            { "NSE", new[] { new[] { "EQUITIES" }, new[] { "FUTIDX", "FUTSTK", "OPTIDX", "OPTSTK" }, new string[0], new string[0] } },
            { "BSE", new[] { new[] { "EQUITIES" }, new[] { "FUTIDX", "OPTIDX", "OPTCUR" }, new string[0], new string[0] } },
            { "NSECDS", new[] { new string[0], new string[0], new[] { "FUTCUR", "OPTCUR" }, new string[0] } },
            { "BSECDS", new[] { new string[0], new string[0], new[] { "FUTCUR", "OPTCUR" }, new string[0] } },
            { "NCDEX", new[] { new string[0], new[] { "FUTIVX" }, new string[0], new[] { "FUTCOM" } } },
            { "MCXSX", new[] { new string[0], new string[0], new[] { "FUTCUR", "OPTCUR" }, new string[0] } }
        };

        /// <summary>A price held in paise, in rupees.</summary>
        public static string ConvertToRe(string strValue)
        {
            // Parsing uses the invariant culture, so the input must use '.' as its decimal point;
            // "12345" gives "123.45".
            return (decimal.Parse(strValue, CultureInfo.InvariantCulture) / 100).ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>A price held in units of 1/divisor rupee; currency segments show four decimals.</summary>
        public static string ConvertToRe(string strValue, int intMktSegId, string strDivisor)
        {
            // Only these three segments print four decimals; every other id, including an unknown
            // one, prints two.
            bool blnCurrency = intMktSegId == (int)eMarketSegmentId.CD || intMktSegId == (int)eMarketSegmentId.ICD || intMktSegId == (int)eMarketSegmentId.BM;
            // Example: value "1234567" with divisor "10000000" gives 0.1234567, printed "0.1235"
            // for a currency segment and "0.12" otherwise. A divisor of "0" throws
            // DivideByZeroException.
            decimal decRupees = decimal.Parse(strValue, CultureInfo.InvariantCulture) / decimal.Parse(strDivisor, CultureInfo.InvariantCulture);
            return decRupees.ToString(blnCurrency ? "0.0000" : "0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>The market segment of an exchange and instrument; "0" when there is none.</summary>
        public static string GetMarketSegmentID(string strExchange, string strInstrument)
        {
            // Any instrument other than "EQUITIES" maps to the derivative segment on NSE and BSE;
            // the other exchanges ignore the instrument.
            bool blnEquity = strInstrument == "EQUITIES";
            switch (strExchange)
            {
                case "NSE": return ((int)(blnEquity ? eMarketSegmentId.NSECM : eMarketSegmentId.NSEFO)).ToString();
                case "BSE": return ((int)(blnEquity ? eMarketSegmentId.BSECM : eMarketSegmentId.BM)).ToString();
                case "NSECDS": return ((int)eMarketSegmentId.CD).ToString();
                case "BSECDS": return ((int)eMarketSegmentId.ICD).ToString();
                case "NCDEX": return ((int)eMarketSegmentId.NCDX).ToString();
                // MCXSX and unknown exchanges end here, and the "0" becomes segment 0, which
                // Scrip.GetLookupFromDb treats as no segment filter.
                default: return "0";
            }
        }

        public static bool CheckIfBannedScrip(int intMktSegId, int intToken, string strConString)
        {
            object objBanned = DataAccess.ExecuteScalar(strConString,
                "SELECT banned FROM scrips WHERE market_segment_id = @seg AND token = @token", "seg", intMktSegId, "token", intToken);
            return objBanned is bool && (bool)objBanned;
        }

        /// <summary>
        /// The allowed exchanges (comma separated in strExchangesAllowed) with the instruments of the kinds asked for,
        /// as "EXCHANGE:INST,INST|EXCHANGE:INST"; MCXSX adds the user's FIM instruments. blnExchangeOnly leaves the instruments out.
        /// </summary>
        public static string AllowedExchInst(bool blnEquity, bool blnDerivative, bool blnCurrency, bool blnCommodity,
            string strExchangesAllowed, List<string> lstMCXSXFIMInstruments, bool blnMCXSXFIM, bool blnExchangeOnly)
        {
            bool[] arrKinds = { blnEquity, blnDerivative, blnCurrency, blnCommodity };
            List<string> lstResult = new List<string>();
            // Null or empty input gives an empty result. Empty entries from doubled commas are
            // dropped, names are trimmed before the lookup, and unknown names are skipped.
            foreach (string strExchange in (strExchangesAllowed ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[][] arrInstruments;
                if (!dicExchangeInstruments.TryGetValue(strExchange.Trim(), out arrInstruments))
                    continue;
                List<string> lstInstruments = new List<string>();
                // Each flag picks the array at its own index. For "NSE" with equity and derivative
                // set, the list is EQUITIES,FUTIDX,FUTSTK,OPTIDX,OPTSTK.
                for (int i = 0; i < arrKinds.Length; i++)
                    if (arrKinds[i])
                        lstInstruments.AddRange(arrInstruments[i]);
                if (blnMCXSXFIM && strExchange.Trim() == "MCXSX" && lstMCXSXFIMInstruments != null)
                    lstInstruments.AddRange(lstMCXSXFIMInstruments);
                // An exchange with no instruments left is omitted, so "NCDEX" asked for equity
                // alone gives nothing. blnExchangeOnly drops only the ":INST" part.
                if (lstInstruments.Count > 0)
                    lstResult.Add(blnExchangeOnly ? strExchange.Trim() : strExchange.Trim() + ":" + string.Join(",", lstInstruments));
            }
            // "NSE,NCDEX" with all four kinds gives
            // "NSE:EQUITIES,FUTIDX,FUTSTK,OPTIDX,OPTSTK|NCDEX:FUTIVX,FUTCOM", in input order.
            return string.Join("|", lstResult);
        }
    }
}
