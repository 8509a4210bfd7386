using System.Web.UI;

namespace OdinLBSDataGridUC
{
    /// <summary>The report grid of the report pages; no page here shows it.</summary>
    public class clsFTReportGridUC : UserControl
    {
    }
}
