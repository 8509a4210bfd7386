using System.Web;
using FT.GenericBL;
using FT.Stubs;

namespace FTWebUtility
{
    public static class Utility
    {
        private const string SECONDLEVEL_AUTH_STATUS = "SecondLevelAuthStatus";

        private static string UserAgent
        {
            // A request without a User-Agent reads as "", so the Contains checks below never meet
            // null.
            get { return HttpContext.Current.Request.UserAgent ?? string.Empty; }
        }

        /// <summary>A tablet's browser: an iPad, a "Tablet", or an Android browser without "Mobile".</summary>
        public static bool IsTabletDevice()
        {
            string strAgent = UserAgent;
            // Matching is case-sensitive. An Android agent that leaves out "Mobile" counts as a
            // tablet.
            return strAgent.Contains("iPad") || strAgent.Contains("Tablet") || (strAgent.Contains("Android") && !strAgent.Contains("Mobile"));
        }

        /// <summary>A phone's browser (tablets are not counted).</summary>
        public static bool IsMobileDevice()
        {
            string strAgent = UserAgent;
            // Tablets are ruled out first, so an agent with both "iPad" and "Mobile" is a tablet.
            // SiteClient.Phone matches through "iPhone"; SiteClient.Tablet matches only through
            // "iPad".
            return !IsTabletDevice() && (strAgent.Contains("Mobile") || strAgent.Contains("iPhone") || strAgent.Contains("Android")
                || strAgent.Contains("Windows Phone") || strAgent.Contains("BlackBerry") || strAgent.Contains("Opera Mini"));
        }

        /// <summary>The link tag of the page's stylesheet, CSS/strPageName.css.</summary>
        public static string IncludeCSS(string strPageName)
        {
            // "~" resolves to the application root, e.g. /LBS/CSS/OrderEntryM.css when the site
            // runs under /LBS.
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + strPageName + ".css") + "\" />";
        }

        /// <summary>Whether second-level authentication is asked for in this session from now on.</summary>
        public static void SetAuthenticationStatus(bool blnStatus)
        {
            HttpContext.Current.Session[SECONDLEVEL_AUTH_STATUS] = blnStatus;
        }

        /// <summary>
        /// Whether the user must authenticate: at login (blnIsLogin) when registered with the authentication server,
        /// otherwise also only while the session's authentication status is on.
        /// </summary>
        public static bool CheckSecondLevelAuthStatus(string strUserId, string strGroupId, bool blnIsLogin)
        {
            bool blnRequired = SecondLevelAuthServer.IsRegistered(strUserId, strGroupId);
            // true.Equals gives false when the status was never set or is not a bool, so no cast
            // can throw. At login the session status is not consulted.
            return blnIsLogin ? blnRequired : blnRequired && true.Equals(HttpContext.Current.Session[SECONDLEVEL_AUTH_STATUS]);
        }

        /// <summary>"0|message" when the PIN is right, else "code|message".</summary>
        public static string Authenticate(string strUserId, string strGroupId, string strOtp, bool blnIsLogin, bool blnSSOEnabled, string strSSOAppId, string strSSOInstanceId)
        {
            return SecondLevelAuthServer.Authenticate(strUserId, strGroupId, strOtp);
        }

        /// <summary>"0|message" when the two codes synchronise the user's token, else "code|message".</summary>
        public static string Synchronize(string strUserId, string strGroupId, string strOtp, string strSyncOtp)
        {
            return SecondLevelAuthServer.Synchronize(strUserId, strGroupId, strOtp, strSyncOtp);
        }

        /// <summary>"0|date|time" of a newly generated cipher, else "code|message".</summary>
        public static string ReGenerateCipherCode(string strUserId, string strGroupId, string strCipherType)
        {
            return SecondLevelAuthServer.GenerateCipher(strUserId, strGroupId, strCipherType);
        }
    }
}
