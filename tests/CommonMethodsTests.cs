/*
 * Pins the output of three CommonMethods helpers on fixed cases: price conversion by segment and
 * divisor, segment id from exchange and instrument, and the exchange/instrument string built from
 * permission flags.
 */
using FT.TradingBL;
using Xunit;

namespace LBS.Tests
{
    public class CommonMethodsTests
    {
        [Fact]
        public void StrikePriceIsShownInRupeesBySegment()
        {
            // Without a segment, 2400000 becomes 24000.00, which is divided by 100 with two
            // places. BM with divisor 10000 turns 852500 into 85.2500, with four places.
            Assert.Equal("24000.00", CommonMethods.ConvertToRe("2400000"));
            Assert.Equal("85.2500", CommonMethods.ConvertToRe("852500", (int)eMarketSegmentId.BM, "10000"));
            Assert.Equal("85.2500", CommonMethods.ConvertToRe("852500000", (int)eMarketSegmentId.ICD, "10000000"));
            Assert.Equal("12.34", CommonMethods.ConvertToRe("1234", (int)eMarketSegmentId.NCDX, "100"));
        }

        [Fact]
        public void MarketSegmentFollowsExchangeAndInstrument()
        {
            Assert.Equal("512", CommonMethods.GetMarketSegmentID("NSE", "EQUITIES"));
            Assert.Equal("2", CommonMethods.GetMarketSegmentID("NSE", "FUTSTK"));
            Assert.Equal("8192", CommonMethods.GetMarketSegmentID("BSE", "EQUITIES"));
            Assert.Equal("4", CommonMethods.GetMarketSegmentID("BSE", "OPTCUR"));
            Assert.Equal("16", CommonMethods.GetMarketSegmentID("NSECDS", "FUTCUR"));
            // An exchange not known to the method gives "0", not an exception.
            Assert.Equal("0", CommonMethods.GetMarketSegmentID("XYZ", "EQUITIES"));
        }

        [Fact]
        public void AllowedExchangesKeepTheKindsAskedFor()
        {
            Assert.Equal("NSE:EQUITIES|BSE:EQUITIES", CommonMethods.AllowedExchInst(true, false, false, false, "NSE,BSE,NSECDS", null, false, false));
            // The UNKNOWN exchange is dropped, and "IRF" from the instrument list is appended to
            // MCXSX's instruments.
            Assert.Equal("MCXSX:FUTCUR,OPTCUR,IRF", CommonMethods.AllowedExchInst(true, true, true, true, "MCXSX,UNKNOWN", new System.Collections.Generic.List<string> { "IRF" }, true, false));
            // With the last two flags set, only bare exchange names are returned, joined by "|".
            Assert.Equal("NSE|NSECDS", CommonMethods.AllowedExchInst(true, true, true, true, "NSE,NSECDS", null, true, true));
        }
    }
}
