namespace CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RepricerAccountResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RepricerAccountResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYLATRO.Wawi.Amazon.Repricer.Verwaltung.UI.Resources.RepricerAccountResources", typeof(RepricerAccountResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Button_Marketplatzaktivierung_RepricerAktivieren {
            get {
                return ResourceManager.GetString("Button_Marketplatzaktivierung_RepricerAktivieren", resourceCulture);
            }
        }
        
        public static string Button_Marktplatzaktivierung_EinstellungenAktualisieren {
            get {
                return ResourceManager.GetString("Button_Marktplatzaktivierung_EinstellungenAktualisieren", resourceCulture);
            }
        }
        
        public static string Label_Marketplatzaktivierung_Angebotsmenge {
            get {
                return ResourceManager.GetString("Label_Marketplatzaktivierung_Angebotsmenge", resourceCulture);
            }
        }
        
        public static string Label_Marktplatzaktivierung_Deaktivierungsinformation {
            get {
                return ResourceManager.GetString("Label_Marktplatzaktivierung_Deaktivierungsinformation", resourceCulture);
            }
        }
        
        public static string Label_Marktplatzaktivierung_Testphase {
            get {
                return ResourceManager.GetString("Label_Marktplatzaktivierung_Testphase", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_AccountWechseln {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_AccountWechseln", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_AktualisierenErfolgreich {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_AktualisierenErfolgreich", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_Fehler {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_Fehler", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_Fortfahren {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_Fortfahren", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_Kosteninformation {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_Kosteninformation", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_Kuendigung {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_Kuendigung", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzaktivierung_ZuErwartendeKosten {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzaktivierung_ZuErwartendeKosten", resourceCulture);
            }
        }
        
        public static string MessageBox_Marktplatzdeaktivierung_AktiveTasksUebrig {
            get {
                return ResourceManager.GetString("MessageBox_Marktplatzdeaktivierung_AktiveTasksUebrig", resourceCulture);
            }
        }
        
        public static string SubTitle_Marktplatzaktivierung {
            get {
                return ResourceManager.GetString("SubTitle_Marktplatzaktivierung", resourceCulture);
            }
        }
        
        public static string Title_Marktplatzaktivierung {
            get {
                return ResourceManager.GetString("Title_Marktplatzaktivierung", resourceCulture);
            }
        }
        
        public static string ToolTip_Marktplatzaktivierung_Account {
            get {
                return ResourceManager.GetString("ToolTip_Marktplatzaktivierung_Account", resourceCulture);
            }
        }
        
        public static string ToolTip_Marktplatzaktivierung_Marktplaetze {
            get {
                return ResourceManager.GetString("ToolTip_Marktplatzaktivierung_Marktplaetze", resourceCulture);
            }
        }
    }
}
