namespace CYLATRO.Wawi.Editors.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.3.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default => defaultInstance;

        /// <summary>
        /// Address of the VAT id confirmation service (eVatR) the client sends its requests to; the start
        /// sets it from the setting Services:Vat.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://evatr.bff-online.de/")]
        public string BzStServiceUrl => ((string)(this["BzStServiceUrl"]));
    }
}
