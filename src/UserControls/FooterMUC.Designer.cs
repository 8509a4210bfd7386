namespace ASP {
    
    
    public partial class usercontrols_footermuc_ascx : global::usercontrols_footermuc_ascx {
    }
}
