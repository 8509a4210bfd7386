namespace ASP {
    
    
    public partial class usercontrols_lookuptabletuc_ascx : global::usercontrols_lookuptabletuc_ascx {
    }
}
