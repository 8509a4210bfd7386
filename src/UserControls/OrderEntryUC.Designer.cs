namespace ASP {
    
    
    public partial class usercontrols_orderentryuc_ascx {
    }
}
