using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using FTWebControl;
using FTWebUtility;

using FT.GenericBL;
public partial class usercontrols_ftreportgriduc_ascx : OdinLBSDataGridUC.clsFTReportGridUC
{

}
