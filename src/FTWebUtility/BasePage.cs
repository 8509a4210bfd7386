/*
 * Gives pages the inactive flag of the session user and a text lookup over a resources file. The
 * file is read on first use and then kept in a static dictionary shared by all pages.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using FT.GenericBL;

namespace FTWebUtility
{
    public class BasePage : Page
    {
        private static Dictionary<string, string> dicResources;

        /// <summary>Whether the signed-in user's status is inactive.</summary>
        public bool IsInactiveUser
        {
            get { return SessionManager.GetLoggedinUser.IsInactive; }
        }

        /// <summary>Text intId of resource module strModule, from App_Data/Resources.txt (MODULE.ID=text lines).</summary>
        public string GetUTF8ResourceString(string strModule, int intId, bool blnHtmlEncode)
        {
            if (dicResources == null)
                dicResources = MsgManager.ReadDataFile("~/App_Data/Resources.txt");
            string strText;
            // The key joins module and number with a dot, so module "OE" with id 5 looks up
            // "OE.5". An unknown key gives an empty string.
            if (!dicResources.TryGetValue(strModule + "." + intId, out strText))
                strText = string.Empty;
            return blnHtmlEncode ? HttpUtility.HtmlEncode(strText) : strText;
        }
    }
}
