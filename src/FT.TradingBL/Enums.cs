namespace FT.TradingBL
{
    /// <summary>Keys of the SD query string (key=value|...); key 990 carries the order type (3 = modify).</summary>
    public enum eScripDetails
    {
        Token = 1,
        SMktSegID = 2,
        BuySell = 11,
        BqSq1 = 12,
        OrderID = 20,
        Order_Number = 21,
        SPOS = 22
    }

    /// <summary>Market segments of the scrip master; NSECM and BSECM are the equity segments.</summary>
    public enum eMarketSegmentId
    {
        NSEFO = 2,
        BM = 4,
        ICD = 8,
        CD = 16,
        NCDX = 64,
        NSECM = 512,
        BSECM = 8192
    }
}
