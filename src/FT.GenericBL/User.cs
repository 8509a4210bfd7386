/*
 * Holds the signed-in user as plain serializable properties so the object can be kept in session
 * state. UserPreferences reads a per-user flag from the database named by the user's connection
 * string.
 */
using System;
using System.Collections.Generic;

namespace FT.GenericBL
{
    /// <summary>The signed-in trader, built by the sign-in and kept in the session.</summary>
    [Serializable]
    public class User
    {
        public string UserId { get; set; }
        public string GroupId { get; set; }
        public string VendorId { get; set; }
        public bool SSOEnabled { get; set; }
        public string SSOAPPId { get; set; }
        public string SSOInstanceId { get; set; }
        public string ExchangesAllowed { get; set; }
        public List<string> LstMCXSXFIMInstruments { get; set; }
        public bool IsInactive { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    [Serializable]
    public class UserInfo
    {
        /// <summary>
        /// The connection string that the scrip and preference lookups in this code pass to
        /// DataAccess.
        /// </summary>
        public string OMConString { get; set; }
    }

    public class UserPreferences
    {
        public bool GetBannedScripUserConfig(User objUser)
        {
            object objValue = DataAccess.ExecuteScalar(objUser.UserInfo.OMConString,
                "SELECT banned_scrip_check FROM users WHERE user_id = @user", "user", objUser.UserId);
            // No matching row (null), a DBNull or any non-boolean value all read as false.
            return objValue is bool && (bool)objValue;
        }
    }
}
