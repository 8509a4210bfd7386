namespace ASP {
    
    
    public partial class usercontrols_headermuc_ascx : global::usercontrols_headermuc_ascx {
    }
}
