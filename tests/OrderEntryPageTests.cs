/*
 * Drives the running site through SiteClient, signed in with user and password, by opening the
 * order entry page with SD query strings and posting form fields. It then checks rendered text,
 * shown controls and the orders stored in the OM database. Within a test, each Post and Open
 * continues the same client's session and page state, so step order matters. The expected values
 * rest on fixed database content: users trader1 to trader3 with password user+"pw", the scrips
 * tokens 40001, 35001, 35002 and 2885, and trader2's PIN 123456.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace LBS.Tests
{
    /// <summary>The jobs of the order entry page, on the started site.</summary>
    public class OrderEntryPageTests
    {
        /// <summary>
        /// Token 40001 in segment 2 (NSEFO) with side 2, which the page shows as a sell; per the
        /// assertions it is a NIFTY 24000 CE option.
        /// </summary>
        private const string NiftyCall = "?SD=990=1|1=40001|2=2|11=2";
        /// <summary>
        /// Token 35001 in NSEFO, a buy; the page warns trader1 that this scrip is banned but not
        /// trader2.
        /// </summary>
        private const string BannedIdea = "?SD=990=1|1=35001|2=2|11=1";
        /// <summary>
        /// The same database the site writes orders to, so the tests can read and alter rows behind
        /// the page.
        /// </summary>
        private const string OmDatabase = "Host=127.0.0.1;Database=om;Username=lbs;Password=lbs";

        /// <summary>
        /// Takes the digits after "Order No: " in the message label. With no match it gives an
        /// empty string, and Stored's long.Parse then fails the test.
        /// </summary>
        private static string OrderNumber(SiteClient objSite)
        {
            return Regex.Match(objSite.Text("lblErrMsg"), "Order No: (\\d+)").Groups[1].Value;
        }

        /// <summary>
        /// Reads one column of an order directly, bypassing the page.
        /// </summary>
        private static object Stored(string strColumn, string strOrderNo)
        {
            return FT.GenericBL.DataAccess.ExecuteScalar(OmDatabase,
                "SELECT " + strColumn + " FROM orders WHERE order_id = @id", "id", long.Parse(strOrderNo));
        }

        [Fact]
        public void PhoneOpensEmptyOrderFormWithUsersExchanges()
        {
            // The header shows the user id, and the menu shows Order Entry as a span because it is
            // the current page.
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open();
            Assert.Equal(HttpStatusCode.OK, objSite.Status);
            Assert.Contains("<span class=\"usr\">trader1</span>", objSite.Html);
            Assert.Contains("<span class=\"menuSel\">Order Entry</span>", objSite.Html);
            // The exchange list holds exactly NSE, BSE and NSECDS in this order, with NSE
            // selected.
            Assert.Matches("<option selected=\"selected\" value=\"NSE\">NSE</option>\\s*<option value=\"BSE\">BSE</option>\\s*<option value=\"NSECDS\">NSECDS</option>\\s*</select>", objSite.Html);
            foreach (string strItem in new[] { "BUY", "EQUITIES", "RL", "CNC", "DAY" })
                Assert.Contains(">" + strItem + "</option>", objSite.Html);
            Assert.Equal("trader1", objSite.Text("OEUC_txtClientId"));
            Assert.Equal("", objSite.Text("OEUC_txtQty"));
            Assert.True(objSite.Shows("btnSubmit") && objSite.Shows("btnClear") && objSite.Shows("footer"));
            Assert.False(objSite.Shows("btnConfirm"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // A wrong password is refused with 401 before any page content is sent.
            Assert.Equal(HttpStatusCode.Unauthorized, new SiteClient("trader1", "wrong").Open().Status);
        }

        [Fact]
        public void ScripOpensSideAndDetailsWithStrikeInRupees()
        {
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open(NiftyCall);
            Assert.Equal("Sell Order Entry", objSite.Text("PageTitleM"));
            Assert.Equal("NIFTY", objSite.Text("OEUC_txtSymbol"));
            Assert.Equal("29DEC2026", objSite.Text("OEUC_txtExpiryDate"));
            Assert.Equal("24000.00", objSite.Text("OEUC_txtStrikePrice"));
            // token 2885 in segment 512 (NSECM) with side 1 opens as a buy on the same session.
            Assert.Equal("Buy Order Entry", objSite.Open("?SD=990=1|1=2885|2=512|11=1").Text("PageTitleM"));
        }

        [Fact]
        public void SubmitChecksEntryThenShowsConfirmScreen()
        {
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open(NiftyCall).Post("btnSubmit=");
            // The checks run in turn: a missing quantity first, then 100 is not a multiple of the
            // 75 lot, then 120.02 is not on the 0.05 tick. Each failure keeps the entry form.
            Assert.Equal("Please enter quantity.", objSite.Text("lblErrMsg"));
            Assert.Equal("Quantity must be a multiple of the market lot (75).", objSite.Post("OEUC$txtQty=100", "btnSubmit=").Text("lblErrMsg"));
            Assert.Equal("Price must be a multiple of the price tick (0.05).", objSite.Post("OEUC$txtQty=150", "OEUC$txtPrice=120.02", "btnSubmit=").Text("lblErrMsg"));
            Assert.True(objSite.Shows("btnSubmit"));
            objSite.Post("OEUC$txtQty=150", "OEUC$txtPrice=120.05", "btnSubmit=");
            // The confirm screen repeats the entry, with 150 under lblQtyLot and COL shown ON for
            // a DAY derivative order.
            Assert.Equal(new[] { "SELL", "NSE", "OPTIDX", "NIFTY", "24000.00", "CE", "150", "120.05", "NRML", "DAY", "ON" },
                Array.ConvertAll(new[] { "lblOrdSide", "lblExchange", "lblInstrument", "lblSymbol", "lblStrkPrice", "lblOptType", "lblQtyLot", "lblPrice", "lblProdType", "lblValidity", "lblCOL" },
                    objSite.Text));
            Assert.True(objSite.Shows("btnConfirm") && objSite.Shows("btnCancel") && !objSite.Shows("OEUC_txtQty"));
        }

        [Fact]
        public void ColShowsOnlyForDerivativesAndIsOffUnlessDay()
        {
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open(NiftyCall);
            // IOC validity shows COL as OFF.
            Assert.Equal("OFF", objSite.Post("OEUC$txtQty=75", "OEUC$txtPrice=1", "OEUC$selValidity=IOC", "btnSubmit=").Text("lblCOL"));
            // After Cancel back to the form, DAY with selCOL=1 still shows OFF.
            Assert.Equal("OFF", objSite.Post("btnCancel=").Post("OEUC$selValidity=DAY", "OEUC$selCOL=1", "btnSubmit=").Text("lblCOL"));
            // For the NSECM equity scrip the confirm screen has no COL row at all.
            objSite.Open("?SD=990=1|1=2885|2=512|11=1").Post("OEUC$txtQty=1", "OEUC$txtPrice=1", "btnSubmit=");
            Assert.True(objSite.Shows("btnConfirm") && !objSite.Shows("trCOL"));
        }

        [Fact]
        public void BannedScripWarnsOnlyUsersWhoCheckIt()
        {
            // A quantity of 1000 on the banned scrip stops at a warning. btnBannedConfirm goes on
            // to the confirm screen, and btnBannedCancel returns to an empty entry form.
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open(BannedIdea).Post("OEUC$txtQty=1000", "OEUC$txtPrice=10", "btnSubmit=");
            Assert.Equal("This scrip is in the ban period. Submit the order anyway?", objSite.Text("lblErrMsg"));
            Assert.True(objSite.Post("btnBannedConfirm=").Shows("btnConfirm"));
            objSite.Open(BannedIdea).Post("OEUC$txtQty=1000", "OEUC$txtPrice=10", "btnSubmit=").Post("btnBannedCancel=");
            Assert.Equal("", objSite.Text("OEUC_txtQty"));
            Assert.True(objSite.Shows("btnSubmit"));
            // The neighbouring token 35002 raises no warning, and trader2 is not warned even on
            // 35001.
            Assert.True(objSite.Open("?SD=990=1|1=35002|2=2|11=1").Post("OEUC$txtQty=75", "OEUC$txtPrice=10", "btnSubmit=").Shows("btnConfirm"));
            Assert.True(new SiteClient("trader2", "trader2pw").Open(BannedIdea).Post("OEUC$txtQty=1000", "OEUC$txtPrice=10", "btnSubmit=").Shows("btnConfirm"));
        }

        [Fact]
        public void ConfirmPlacesOrderCancelKeepsValuesClearEmpties()
        {
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open();
            // Without SD the fields are typed directly; "M&M" checks that the ampersand survives
            // the round trip into the label.
            objSite.Post("OEUC$txtSymbol=M&M", "OEUC$txtSeries=EQ", "OEUC$txtQty=7", "OEUC$txtPrice=900.10", "btnSubmit=");
            Assert.Equal("M&M", objSite.Text("lblSymbol"));
            Assert.Equal("7", objSite.Post("btnCancel=").Text("OEUC_txtQty"));
            string strOrderNo = OrderNumber(objSite.Post("btnSubmit=").Post("btnConfirm="));
            // buy_sell 1 and product CNC are the form's defaults (side BUY maps to "1" in
            // OrderDetails.OrderParameters).
            Assert.Equal("M&M 7 900.10 CNC 1", string.Join(" ", Stored("symbol", strOrderNo), Stored("quantity", strOrderNo), Stored("price", strOrderNo),
                Stored("product_type", strOrderNo), Stored("buy_sell", strOrderNo)));
            // The form empties after an order is placed, and Clear empties typed values.
            Assert.Equal("", objSite.Text("OEUC_txtQty"));
            Assert.Equal("", objSite.Post("OEUC$txtSymbol=RELIANCE", "btnClear=").Text("OEUC_txtSymbol"));
        }

        [Fact]
        public void ModifyChangesTheSameOrder()
        {
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open(NiftyCall);
            string strOrderNo = OrderNumber(objSite.Post("OEUC$txtQty=75", "OEUC$txtPrice=100", "btnSubmit=").Post("btnConfirm="));
            // Key 20 (OrderID) with order type 3 opens the stored order for modification, showing
            // btnModify instead of btnSubmit and filling in its quantity of 75.
            objSite.Open("?SD=990=3|20=" + strOrderNo);
            Assert.True(objSite.Shows("btnModify") && !objSite.Shows("btnSubmit"));
            Assert.Equal("75", objSite.Text("OEUC_txtQty"));
            objSite.Post("OEUC$txtQty=150", "OEUC$txtPrice=101.50", "btnModify=").Post("btnConfirm=");
            Assert.Equal("Order modified successfully. Order No: " + strOrderNo, objSite.Text("lblErrMsg"));
            Assert.Equal("150 101.50", Stored("quantity", strOrderNo) + " " + Stored("price", strOrderNo));
            objSite.Open("?SD=990=3|20=" + strOrderNo).Post("OEUC$txtQty=225", "btnModify=");
            // Marking the order TRADED between Modify and Confirm leaves no OPEN row, so
            // ModifyOrder returns false. The page then shows the failure and keeps the modify form
            // with 225.
            FT.GenericBL.DataAccess.ExecuteScalar(OmDatabase, "UPDATE orders SET status = 'TRADED' WHERE order_id = @id", "id", long.Parse(strOrderNo));
            Assert.StartsWith("Order " + strOrderNo + " could not be modified", objSite.Post("btnConfirm=").Text("lblErrMsg"));
            Assert.True(objSite.Shows("btnModify") && objSite.Text("OEUC_txtQty") == "225");
        }

        [Fact]
        public void TabletConfirmSendsCloseScript()
        {
            // The tablet client's confirm answers with a script that closes the order entry.
            SiteClient objSite = new SiteClient("trader1", "trader1pw", SiteClient.Tablet).Open();
            objSite.Post("OEUC$txtSymbol=RELIANCE", "OEUC$txtSeries=EQ", "OEUC$txtQty=5", "OEUC$txtPrice=2500", "btnSubmit=").Post("btnConfirm=");
            Assert.Contains("<script>CloseOrderEntry();</script>", objSite.Html);
        }

        private static SiteClient SubmitAndConfirm(string strUser)
        {
            // Buys 3 of token 2885 at 2500 as the given user and stops right after Confirm.
            return new SiteClient(strUser, strUser + "pw").Open("?SD=990=1|1=2885|2=512|11=1")
                .Post("OEUC$txtQty=3", "OEUC$txtPrice=2500", "btnSubmit=").Post("btnConfirm=");
        }

        [Fact]
        public void ConfirmAsksThePinAndOnlyTheRightPinPlacesTheOrder()
        {
            // trader2 is asked for the PIN instead of the order being placed. A blank PIN and
            // 000000 are refused, and only 123456 stores an order of 3 for trader2 and hides the
            // PIN panel.
            SiteClient objSite = SubmitAndConfirm("trader2");
            Assert.Contains("<div id=\"divSecondLevelAuth\" style=\"display:block;\">", objSite.Html);
            Assert.Contains("Security PIN:", objSite.Html);
            Assert.Equal("", objSite.Text("lblErrMsg"));
            Assert.False(objSite.Shows("OEUC_txtQty") || objSite.Shows("btnSubmit"));
            Assert.Equal("Please enter security pin.", objSite.Post("btnAuthenticate=").Text("lblErrMsg"));
            Assert.Equal("Invalid security pin.", objSite.Post("txtOtp1=000000", "btnAuthenticate=").Text("lblErrMsg"));
            string strOrderNo = OrderNumber(objSite.Post("txtOtp1=123456", "btnAuthenticate="));
            Assert.Equal("trader2 3", Stored("user_id", strOrderNo) + " " + Stored("quantity", strOrderNo));
            Assert.Contains("<div id=\"divSecondLevelAuth\" style=\"display:none;\">", objSite.Html);
        }

        [Fact]
        public void SynchroniseAndCipherAnswerFromTheAuthenticationServer()
        {
            // Posting __EVENTTARGET triggers the hylSync link's postback, which opens the
            // synchronise panel. Entering 123456 in both code boxes synchronises the token.
            SiteClient objSite = SubmitAndConfirm("trader2").Post("__EVENTTARGET=hylSync");
            Assert.Contains("<div id=\"divSync\" class=\"row\" style=\"display:block;\">", objSite.Html);
            Assert.StartsWith("Synchronised on ", objSite.Post("txtOtp1=123456", "txtOtp2=123456", "btnAuthenticate=").Text("lblErrMsg"));
            // The cipher link shows the generation time, taken from SecondLevelAuthServer's
            // "0|date|time" answer.
            Assert.Matches("Generated on \\d\\d-\\w{3}-\\d{4} at \\d\\d:\\d\\d:\\d\\d", objSite.Post("__EVENTTARGET=hpGenerateCipher").Html);
        }

        [Fact]
        public void VendorFourIsNotAskedForThePin()
        {
            // trader3 gets the order placed directly on Confirm, with no PIN step.
            Assert.StartsWith("Order placed successfully.", SubmitAndConfirm("trader3").Text("lblErrMsg"));
        }
    }
}
