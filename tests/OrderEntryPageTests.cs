using System.Net;
using Xunit;

namespace LBS.Tests
{
    /// <summary>The jobs of the order entry page, on the started site.</summary>
    public class OrderEntryPageTests
    {
        [Fact]
        public void PhoneOpensEmptyOrderFormWithUsersExchanges()
        {
            SiteClient objSite = new SiteClient("trader1", "trader1pw").Open();
            Assert.Equal(HttpStatusCode.OK, objSite.Status);
            Assert.Contains("<span class=\"usr\">trader1</span>", objSite.Html);
            Assert.Contains("<span class=\"menuSel\">Order Entry</span>", objSite.Html);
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
            Assert.Equal(HttpStatusCode.Unauthorized, new SiteClient("trader1", "wrong").Open().Status);
        }
    }
}
