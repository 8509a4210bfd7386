namespace ASP {
    
    
    public partial class usercontrols_ftreportgriduc_ascx {
    }
}
