using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using FTWebUtility;
using FTWebControl;

using FT.GenericBL;
using FT.TradingBL;

public partial class clsOrderEntry : BasePage
{

}
