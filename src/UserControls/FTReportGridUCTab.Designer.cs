namespace ASP {
    
    
    public partial class usercontrols_ftreportgridtabuc_ascx {
    }
}
