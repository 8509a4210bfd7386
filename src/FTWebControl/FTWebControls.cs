using System.Web.UI;
using System.Web.UI.WebControls;

namespace FTWebControl
{
    public class FTWebLabel : Label
    {
    }

    public class FTWebButton : Button
    {
    }

    public class FTWebLinkButton : LinkButton
    {
    }

    /// <summary>The scrip lookup for tablets; no page shows it yet.</summary>
    public class clsLookupTablet : UserControl
    {
    }
}
