// STAND-IN: the product's login page and sign-in server are not part of this code.
// This plain HTTP module (registered in web.config) signs a session in: while the session has no user,
// it checks HTTP Basic credentials against the OM database's users table, builds the User and keeps it
// where SessionManager.GetLoggedinUser reads it. A missing or wrong password gets 401.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using FT.GenericBL;

namespace FT.Stubs
{
    public class SignInModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.PostAcquireRequestState += delegate
            {
                HttpContext objContext = app.Context;
                if (objContext.Session == null || objContext.Session[SessionManager.LOGGEDIN_USER] != null)
                    return;
                User objUser = SignIn(objContext.Request.Headers["Authorization"]);
                if (objUser != null)
                {
                    objContext.Session[SessionManager.LOGGEDIN_USER] = objUser;
                    return;
                }
                objContext.Response.StatusCode = 401;
                objContext.Response.AddHeader("WWW-Authenticate", "Basic realm=\"LBS\"");
                app.CompleteRequest();
            };
        }

        private static User SignIn(string strAuthorization)
        {
            if (strAuthorization == null || !strAuthorization.StartsWith("Basic "))
                return null;
            string strCredentials = Encoding.UTF8.GetString(Convert.FromBase64String(strAuthorization.Substring(6)));
            int intPos = strCredentials.IndexOf(':');
            if (intPos < 0)
                return null;
            string strHash;
            using (SHA256 objSha = SHA256.Create())
                strHash = BitConverter.ToString(objSha.ComputeHash(Encoding.UTF8.GetBytes(strCredentials.Substring(intPos + 1)))).Replace("-", "").ToLowerInvariant();
            string strConString = ConfigurationManager.ConnectionStrings["OM"].ConnectionString;
            DataTable dtUser = DataAccess.GetTable(strConString, "SELECT * FROM users WHERE user_id = @user AND password_hash = @hash",
                "user", strCredentials.Substring(0, intPos), "hash", strHash);
            if (dtUser.Rows.Count == 0)
                return null;
            DataRow dr = dtUser.Rows[0];
            return new User
            {
                UserId = dr["user_id"].ToString(),
                GroupId = dr["group_id"].ToString(),
                VendorId = dr["vendor_id"].ToString(),
                SSOAPPId = string.Empty,
                SSOInstanceId = string.Empty,
                ExchangesAllowed = dr["exchanges_allowed"].ToString(),
                LstMCXSXFIMInstruments = new List<string>(dr["mcxsx_fim_instruments"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)),
                IsInactive = (bool)dr["inactive"],
                UserInfo = new UserInfo { OMConString = strConString }
            };
        }

        public void Dispose()
        {
        }
    }
}
