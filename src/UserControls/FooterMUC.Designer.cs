namespace ASP {
    
    
    public partial class usercontrols_footermuc_ascx {
    }
}
