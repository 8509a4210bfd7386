using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using FT.GenericBL;
using FTWebControl;

public partial class usercontrols_pagemenumuc_ascx : OdinLBSUserControl.clsPageMenuMUC
{

}
