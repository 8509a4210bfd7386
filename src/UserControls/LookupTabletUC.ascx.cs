using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using FTWebControl;

using FT.GenericBL;
using FT.TradingBL;
public partial class usercontrols_lookuptabletuc_ascx : FTWebControl.clsLookupTablet
{

}
