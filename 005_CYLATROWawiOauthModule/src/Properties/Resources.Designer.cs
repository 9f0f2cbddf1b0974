namespace CYLATRO.Wawi.Oauth.Module.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYLATRO.Wawi.Oauth.Module.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Login_Listener_Response_Failure {
            get {
                return ResourceManager.GetString("Login_Listener_Response_Failure", resourceCulture);
            }
        }
        
        public static string Login_Listener_Response_Note {
            get {
                return ResourceManager.GetString("Login_Listener_Response_Note", resourceCulture);
            }
        }
        
        public static string Login_Listener_Response_Success {
            get {
                return ResourceManager.GetString("Login_Listener_Response_Success", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_AppCredentials_CallbackUrl {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_AppCredentials_CallbackUrl", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_AppCredentials_ClientId {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_AppCredentials_ClientId", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_AppCredentials_ClientSecret {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_AppCredentials_ClientSecret", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_AppCredentials_Header {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_AppCredentials_Header", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_Common_Flow {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_Common_Flow", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_Common_Header {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_Common_Header", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_Common_Id {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_Common_Id", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_Common_ServiceName {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_Common_ServiceName", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_DialogTitle_Edit {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_DialogTitle_Edit", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_DialogTitle_New {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_DialogTitle_New", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_Scopes_Header {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_Scopes_Header", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_ServerSettings_AuthorizeEndpoint {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_ServerSettings_AuthorizeEndpoint", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_ServerSettings_Header {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_ServerSettings_Header", resourceCulture);
            }
        }
        
        public static string UI_Config_EditDialog_ServerSettings_TokenEndpoint {
            get {
                return ResourceManager.GetString("UI_Config_EditDialog_ServerSettings_TokenEndpoint", resourceCulture);
            }
        }
        
        public static string UI_Login_AuthorizeDialog_DialogTitle {
            get {
                return ResourceManager.GetString("UI_Login_AuthorizeDialog_DialogTitle", resourceCulture);
            }
        }
        
        public static string UI_Login_AuthorizeDialog_ErrorIntro {
            get {
                return ResourceManager.GetString("UI_Login_AuthorizeDialog_ErrorIntro", resourceCulture);
            }
        }
        
        public static string UI_Login_AuthorizeDialog_Intro {
            get {
                return ResourceManager.GetString("UI_Login_AuthorizeDialog_Intro", resourceCulture);
            }
        }
        
        public static string UI_Login_AuthorizeDialog_Outro {
            get {
                return ResourceManager.GetString("UI_Login_AuthorizeDialog_Outro", resourceCulture);
            }
        }
        
        public static string UI_Login_AuthorizeDialog_TimeoutIntro {
            get {
                return ResourceManager.GetString("UI_Login_AuthorizeDialog_TimeoutIntro", resourceCulture);
            }
        }
        
        public static string UI_Login_AuthorizeDialog_TimeoutText {
            get {
                return ResourceManager.GetString("UI_Login_AuthorizeDialog_TimeoutText", resourceCulture);
            }
        }
        
        public static string UI_Validation_MustBeUrl {
            get {
                return ResourceManager.GetString("UI_Validation_MustBeUrl", resourceCulture);
            }
        }
        
        public static string UI_Validation_NotEmpty {
            get {
                return ResourceManager.GetString("UI_Validation_NotEmpty", resourceCulture);
            }
        }
    }
}
