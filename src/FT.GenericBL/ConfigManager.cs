/*
 * Reads site settings by key from the application's appSettings. Each property looks its fixed key
 * up through GetValue on every access, with no caching, so a changed value is seen on the next
 * read. A missing key comes back as an empty string rather than null, and GenericConfigManager
 * builds a flag on the same lookup.
 */
using System;
using System.Configuration;

namespace FT.GenericBL
{
    /// <summary>Settings of the site, read from the appSettings of web.config.</summary>
    public static class ConfigManager
    {
        public static string GetValue(string strKey)
        {
            // The null-coalescing turns an absent key into "", so callers can compare the result
            // without a null check.
            return ConfigurationManager.AppSettings[strKey] ?? string.Empty;
        }

        public static string LBS_INNERPAGE_FOOTER_ACTIVATION { get { return GetValue("LBS_INNERPAGE_FOOTER_ACTIVATION"); } }
        public static string SEONDLEVELAUTH_OTP_CAPTION { get { return GetValue("SEONDLEVELAUTH_OTP_CAPTION"); } }
        public static string SEONDLEVELAUTH_SYNC_OTP_CAPTION { get { return GetValue("SEONDLEVELAUTH_SYNC_OTP_CAPTION"); } }
        public static string GENERATE_CIPHER_CAPTION { get { return GetValue("GENERATE_CIPHER_CAPTION"); } }
        public static string AUTHENTICATE_BUTTON_CAPTION { get { return GetValue("AUTHENTICATE_BUTTON_CAPTION"); } }
        public static string VERSION_IS_SP16B { get { return GetValue("VERSION_IS_SP16B"); } }
        public static string CONST_SECONDLEVEL_AUTH_STATUS { get { return GetValue("CONST_SECONDLEVEL_AUTH_STATUS"); } }
        /// <summary>
        /// Convert.ToInt32 of an empty string throws FormatException, so reading PTN_LENGTH needs
        /// the key set to an integer.
        /// </summary>
        public static int PTN_LENGTH { get { return Convert.ToInt32(GetValue("PTN_LENGTH")); } }
        public static string ORDER_TYPES { get { return GetValue("ORDER_TYPES"); } }
        public static string PRODUCT_TYPES { get { return GetValue("PRODUCT_TYPES"); } }
        public static string VALIDITIES { get { return GetValue("VALIDITIES"); } }
    }

    public static class GenericConfigManager
    {
        /// <summary>
        /// Only the exact, case-sensitive text "ON" gives true; "on", a missing key or any other
        /// value gives false.
        /// </summary>
        public static bool EXCEPTION_STACKTRACE_STATUS { get { return ConfigManager.GetValue("EXCEPTION_STACKTRACE_STATUS") == "ON"; } }
    }
}
