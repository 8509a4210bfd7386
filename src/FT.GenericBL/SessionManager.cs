using System.Web;

namespace FT.GenericBL
{
    public static class SessionManager
    {
        /// <summary>The session key under which the sign-in keeps the signed-in User.</summary>
        public const string LOGGEDIN_USER = "LoggedinUser";

        public static User GetLoggedinUser
        {
            get { return HttpContext.Current.Session[LOGGEDIN_USER] as User; }
        }
    }
}
