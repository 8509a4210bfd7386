using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using FT.GenericBL;

namespace OdinLBSUserControl
{
    /// <summary>The header of the mobile pages: the signed-in user.</summary>
    public class clsHeaderMUC : UserControl
    {
        protected string strUserId
        {
            get { return HttpUtility.HtmlEncode(SessionManager.GetLoggedinUser.UserId); }
        }
    }

    public class clsFooterMUC : UserControl
    {
    }

    /// <summary>The menu of the mobile pages; the current page is shown, not linked.</summary>
    public class clsPageMenuMUC : UserControl
    {
        /// <summary>The mobile pages of the site: name, caption, address.</summary>
        private static readonly string[,] arrPages = { { "OrderEntry", "Order Entry", "~/LBS/OrderEntryM.aspx" } };

        protected Literal litPageMenu;

        public void CreatePageMenu(string strPageName)
        {
            StringBuilder sbMenu = new StringBuilder();
            for (int i = 0; i < arrPages.GetLength(0); i++)
            {
                if (arrPages[i, 0] == strPageName)
                    sbMenu.Append("<span class=\"menuSel\">" + arrPages[i, 1] + "</span> ");
                else
                    sbMenu.Append("<a href=\"" + ResolveUrl(arrPages[i, 2]) + "\">" + arrPages[i, 1] + "</a> ");
            }
            litPageMenu.Text = sbMenu.ToString();
        }
    }
}
