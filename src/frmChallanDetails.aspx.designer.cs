#pragma warning disable 1591

    /// <summary>
    ///MasterForms_frmChallanDetails 的類別。
    ///</summary>
    public partial class MasterForms_frmChallanDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        ///TreeView1 控制項。
        ///</summary>
        /// <remarks>
        ///自動產生的欄位。
        ///若要對此進行修改，請將
        ///欄位宣告從網站根目錄底下的 Designer 檔案移到程式碼後置檔中。
        ///</remarks>
        protected global::System.Web.UI.WebControls.TreeView TreeView1;
        
        /// <summary>
        ///Profile 屬性。
        ///</summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            // The page's Profile property is narrowed to DefaultProfile; the cast throws if the
            // configured profile is of another type.
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///ApplicationInstance 屬性。
        ///</summary>
        protected new ASP.global_asax ApplicationInstance {
            // The cast assumes the running application instance is the Global.asax class.
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }

#pragma warning restore 1591
