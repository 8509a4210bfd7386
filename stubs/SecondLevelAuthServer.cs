// STAND-IN: the second-level authentication (OTP/PTN) vendor's server is not part of this code.
// This plain stand-in answers as that server does, in the "code|message" form, from the PIN and the
// times kept for each user in the OM database's users table (columns second_level_auth, pin, synced_at, cipher_generated_at).
using System;
using System.Configuration;
using FT.GenericBL;

namespace FT.Stubs
{
    public static class SecondLevelAuthServer
    {
        private static string ConString
        {
            get { return ConfigurationManager.ConnectionStrings["OM"].ConnectionString; }
        }

        private static string GetPin(string strUserId, string strGroupId)
        {
            object objPin = DataAccess.ExecuteScalar(ConString,
                "SELECT pin FROM users WHERE user_id = @user AND group_id = @group AND second_level_auth", "user", strUserId, "group", strGroupId);
            return objPin as string;
        }

        public static bool IsRegistered(string strUserId, string strGroupId)
        {
            return GetPin(strUserId, strGroupId) != null;
        }

        public static string Authenticate(string strUserId, string strGroupId, string strPin)
        {
            string strKeptPin = GetPin(strUserId, strGroupId);
            if (strKeptPin == null)
                return "2|User is not registered for second-level authentication.";
            return strKeptPin == strPin ? "0|Authenticated." : "1|Invalid security pin.";
        }

        /// <summary>Both codes must be the user's PIN; the time of the synchronisation is kept.</summary>
        public static string Synchronize(string strUserId, string strGroupId, string strPin, string strSyncPin)
        {
            string strKeptPin = GetPin(strUserId, strGroupId);
            if (strKeptPin == null || strKeptPin != strPin || strKeptPin != strSyncPin)
                return "1|Synchronisation failed: the codes do not match.";
            object objSynced = DataAccess.ExecuteScalar(ConString,
                "UPDATE users SET synced_at = now() WHERE user_id = @user RETURNING to_char(synced_at, 'DD-Mon-YYYY HH24:MI:SS')", "user", strUserId);
            return "0|Synchronised on " + objSynced + ".";
        }

        public static string GenerateCipher(string strUserId, string strGroupId, string strCipherType)
        {
            if (GetPin(strUserId, strGroupId) == null)
                return "2|User is not registered for second-level authentication.";
            object objGenerated = DataAccess.ExecuteScalar(ConString,
                "UPDATE users SET cipher_generated_at = now() WHERE user_id = @user RETURNING to_char(cipher_generated_at, 'DD-Mon-YYYY|HH24:MI:SS')", "user", strUserId);
            return "0|" + objGenerated;
        }
    }
}
