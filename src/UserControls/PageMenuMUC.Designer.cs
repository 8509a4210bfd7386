namespace ASP {
    
    
    public partial class usercontrols_pagemenumuc_ascx : global::usercontrols_pagemenumuc_ascx {
    }
}
