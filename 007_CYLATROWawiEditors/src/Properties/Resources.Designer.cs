namespace CYLATRO.Wawi.Editors.Properties
{
    /// <summary>
    ///     Eine stark typisierte Ressourcenklasse zum Suchen lokalisierter Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///     Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYLATRO.Wawi.Editors.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///     Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///     Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;

            set => resourceCulture = value;
        }

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Zusatz ähnelt.
        /// </summary>
        public static string Address_Addition => ResourceManager.GetString("Address_Addition", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Adresse ähnelt.
        /// </summary>
        public static string Address_Address => ResourceManager.GetString("Address_Address", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Lieferadresse ähnelt.
        /// </summary>
        public static string Address_Adresstyp_Anzeigename_Lieferadresse => ResourceManager.GetString("Address_Adresstyp_Anzeigename_Lieferadresse", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Rechnungsadresse ähnelt.
        /// </summary>
        public static string Address_Adresstyp_Anzeigename_Rechnungsadresse => ResourceManager.GetString("Address_Adresstyp_Anzeigename_Rechnungsadresse", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Sonstige ähnelt.
        /// </summary>
        public static string Address_Adresstyp_Anzeigename_Sonstige => ResourceManager.GetString("Address_Adresstyp_Anzeigename_Sonstige", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Ort ähnelt.
        /// </summary>
        public static string Address_City => ResourceManager.GetString("Address_City", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Firma ähnelt.
        /// </summary>
        public static string Address_Company => ResourceManager.GetString("Address_Company", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Firmenzusatz ähnelt.
        /// </summary>
        public static string Address_Company_Addition => ResourceManager.GetString("Address_Company_Addition", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Firma ähnelt.
        /// </summary>
        public static string Address_Company_Name => ResourceManager.GetString("Address_Company_Name", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die UST ähnelt.
        /// </summary>
        public static string Address_Company_VatId => ResourceManager.GetString("Address_Company_VatId", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die GLN ähnelt.
        /// </summary>
        public static string Address_Company_Gln => ResourceManager.GetString("Address_Company_Gln", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Prüfen ähnelt.
        /// </summary>
        public static string Address_Company_VatId_Check_Button => ResourceManager.GetString("Address_Company_VatId_Check_Button", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kontaktdaten ähnelt.
        /// </summary>
        public static string Address_ContactData => ResourceManager.GetString("Address_ContactData", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Fax ähnelt.
        /// </summary>
        public static string Address_ContactData_Fax => ResourceManager.GetString("Address_ContactData_Fax", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die E-Mail ähnelt.
        /// </summary>
        public static string Address_ContactData_Mail => ResourceManager.GetString("Address_ContactData_Mail", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Mobil ähnelt.
        /// </summary>
        public static string Address_ContactData_Mobile => ResourceManager.GetString("Address_ContactData_Mobile", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Telefon ähnelt.
        /// </summary>
        public static string Address_ContactData_Phone => ResourceManager.GetString("Address_ContactData_Phone", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Ansprechpartner ähnelt.
        /// </summary>
        public static string Address_ContactPerson => ResourceManager.GetString("Address_ContactPerson", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Vorname ähnelt.
        /// </summary>
        public static string Address_ContactPerson_FirstName => ResourceManager.GetString("Address_ContactPerson_FirstName", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Nachname ähnelt.
        /// </summary>
        public static string Address_ContactPerson_Name => ResourceManager.GetString("Address_ContactPerson_Name", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Anrede ähnelt.
        /// </summary>
        public static string Address_ContactPerson_Salutation => ResourceManager.GetString("Address_ContactPerson_Salutation", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Titel ähnelt.
        /// </summary>
        public static string Address_ContactPerson_Title => ResourceManager.GetString("Address_ContactPerson_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Land ähnelt.
        /// </summary>
        public static string Address_Country => ResourceManager.GetString("Address_Country", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge für den Link zur Dokumentation.
        /// </summary>
        public static string Address_Dialog_DocumentationLink => ResourceManager.GetString("Address_Dialog_DocumentationLink", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Erfassen Sie den Namen, die Adresse und die Ansprechpartner ähnelt.
        /// </summary>
        public static string Address_DialogSubTitle => ResourceManager.GetString("Address_DialogSubTitle", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Adressdaten bearbeiten ähnelt.
        /// </summary>
        public static string Address_DialogTitle => ResourceManager.GetString("Address_DialogTitle", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Hausnr ähnelt.
        /// </summary>
        public static string Address_HouseNumber => ResourceManager.GetString("Address_HouseNumber", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die PLZ ähnelt.
        /// </summary>
        public static string Address_PostCode => ResourceManager.GetString("Address_PostCode", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Bundesland ähnelt.
        /// </summary>
        public static string Address_State => ResourceManager.GetString("Address_State", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Strasse ähnelt.
        /// </summary>
        public static string Address_Street => ResourceManager.GetString("Address_Street", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Typ ähnelt.
        /// </summary>
        public static string Address_Type => ResourceManager.GetString("Address_Type", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Frau ähnelt.
        /// </summary>
        public static string AdresseEditorSessionData_AdresseEditorSessionData_Frau => ResourceManager.GetString("AdresseEditorSessionData_AdresseEditorSessionData_Frau", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Herr ähnelt.
        /// </summary>
        public static string AdresseEditorSessionData_AdresseEditorSessionData_Herr => ResourceManager.GetString("AdresseEditorSessionData_AdresseEditorSessionData_Herr", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Abteilung ähnelt.
        /// </summary>
        public static string Ansprechpartner_Abteilung => ResourceManager.GetString("Ansprechpartner_Abteilung", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Anrede ähnelt.
        /// </summary>
        public static string Ansprechpartner_Anrede => ResourceManager.GetString("Ansprechpartner_Anrede", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kontaktdaten ähnelt.
        /// </summary>
        public static string Ansprechpartner_ContactData => ResourceManager.GetString("Ansprechpartner_ContactData", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Ansprechpartner ähnelt.
        /// </summary>
        public static string Ansprechpartner_ContactPerson => ResourceManager.GetString("Ansprechpartner_ContactPerson", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die E-Mail ähnelt.
        /// </summary>
        public static string Ansprechpartner_Email => ResourceManager.GetString("Ansprechpartner_Email", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Fax ähnelt.
        /// </summary>
        public static string Ansprechpartner_Fax => ResourceManager.GetString("Ansprechpartner_Fax", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Mobil ähnelt.
        /// </summary>
        public static string Ansprechpartner_Mobil => ResourceManager.GetString("Ansprechpartner_Mobil", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Nachname ähnelt.
        /// </summary>
        public static string Ansprechpartner_Nachname => ResourceManager.GetString("Ansprechpartner_Nachname", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Erfassen Sie den persönlichen Ansprechpartner sowie dessen Kontaktdaten ähnelt.
        /// </summary>
        public static string Ansprechpartner_Subtitle => ResourceManager.GetString("Ansprechpartner_Subtitle", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Telefon ähnelt.
        /// </summary>
        public static string Ansprechpartner_Telefon => ResourceManager.GetString("Ansprechpartner_Telefon", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Ansprechpartnerdaten bearbeiten ähnelt.
        /// </summary>
        public static string Ansprechpartner_Title => ResourceManager.GetString("Ansprechpartner_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Vorname ähnelt.
        /// </summary>
        public static string Ansprechpartner_Vorname => ResourceManager.GetString("Ansprechpartner_Vorname", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die HTML-Editor ähnelt.
        /// </summary>
        public static string AusgabeButton_HTMLEditor => ResourceManager.GetString("AusgabeButton_HTMLEditor", resourceCulture);

        public static string Bankverbindung_Subtitle => ResourceManager.GetString("Bankverbindung_Subtitle", resourceCulture);

        public static string Bankverbindung_Title_Edit => ResourceManager.GetString("Bankverbindung_Title_Edit", resourceCulture);

        public static string Bankverbindung_Title_New => ResourceManager.GetString("Bankverbindung_Title_New", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie eine BLZ an! ähnelt.
        /// </summary>
        public static string BankverbindungEditorViewModel_OnSaveAsync_BLZ_fehlt_Title => ResourceManager.GetString("BankverbindungEditorViewModel_OnSaveAsync_BLZ_fehlt_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Geben Sie eine IBAN ein oder eine KontoNr. mitBLZ ein! ähnelt.
        /// </summary>
        public static string BankverbindungEditorViewModel_OnSaveAsync_Error_BLZFehlt => ResourceManager.GetString("BankverbindungEditorViewModel_OnSaveAsync_Error_BLZFehlt", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie eine IBAN oder eine Konto Nr. ein oder eine Bankleitzahl für eine Konto Nr. ein. ähnelt.
        /// </summary>
        public static string BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt => ResourceManager.GetString("BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Eingabe unvollständig! ähnelt.
        /// </summary>
        public static string BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt_Title => ResourceManager.GetString("BankverbindungEditorViewModel_OnSaveAsync_Error_IbanOderKontoNrMitBlzFehlt_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Ohne Bankleitzahl ist es erforderlich, dass Sie eine IBAN angeben. ähnelt.
        /// </summary>
        public static string BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt => ResourceManager.GetString("BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Eingabe unvollständig! ähnelt.
        /// </summary>
        public static string BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt_Title => ResourceManager.GetString("BankverbindungEditorViewModel_OnSaveAsync_Error_KontoNrFehlt_Title", resourceCulture);

        public static string EigeneFelder_Validation_PflichtfeldOhneWert => ResourceManager.GetString("EigeneFelder_Validation_PflichtfeldOhneWert", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die 30 Tage ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxAlter_30Tage => ResourceManager.GetString("FilterHistorieViewModel_MaxAlter_30Tage", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die 60 Tage ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxAlter_60Tage => ResourceManager.GetString("FilterHistorieViewModel_MaxAlter_60Tage", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die 90 Tage ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxAlter_90Tage => ResourceManager.GetString("FilterHistorieViewModel_MaxAlter_90Tage", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Alle ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxAlter_Alle => ResourceManager.GetString("FilterHistorieViewModel_MaxAlter_Alle", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die 30 Einträge ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxEintraege_30 => ResourceManager.GetString("FilterHistorieViewModel_MaxEintraege_30", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die 60 Einträge ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxEintraege_60 => ResourceManager.GetString("FilterHistorieViewModel_MaxEintraege_60", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Alle ähnelt.
        /// </summary>
        public static string FilterHistorieViewModel_MaxEintraege_Alle => ResourceManager.GetString("FilterHistorieViewModel_MaxEintraege_Alle", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Neue Notiz anlegen ähnelt.
        /// </summary>
        public static string Historie_Button_NeueNotiz_TooltipText => ResourceManager.GetString("Historie_Button_NeueNotiz_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Notiz löschen ? ähnelt.
        /// </summary>
        public static string Historie_Delete_Note_Confirmation => ResourceManager.GetString("Historie_Delete_Note_Confirmation", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Notiz löschen ähnelt.
        /// </summary>
        public static string Historie_Delete_Note_Confirmation_Button => ResourceManager.GetString("Historie_Delete_Note_Confirmation_Button", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Gelöschte(r) Benutzer ähnelt.
        /// </summary>
        public static string Historie_DeletedUser => ResourceManager.GetString("Historie_DeletedUser", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Anzahl ähnelt.
        /// </summary>
        public static string Historie_Filter_Anzahl => ResourceManager.GetString("Historie_Filter_Anzahl", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Auftrag ähnelt.
        /// </summary>
        public static string Historie_Filter_Auftrag => ResourceManager.GetString("Historie_Filter_Auftrag", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Filter Einstellungen ähnelt.
        /// </summary>
        public static string Historie_Filter_ButtonFilterSettings_TooltipText => ResourceManager.GetString("Historie_Filter_ButtonFilterSettings_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Auftrag Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxAuftrag_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxAuftrag_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Einkauf Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxEinkauf_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxEinkauf_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kunden Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxKunden_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxKunden_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Rechnung Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxRechnung_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxRechnung_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Retoure Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxRetoure_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxRetoure_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Systemaufzeichnungen anzeigen ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxShowHistory_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxShowHistory_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Notizen anzeigen ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxShowNotizen_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxShowNotizen_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Sonstige Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxSonstige_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxSonstige_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Versand Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxVersand_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxVersand_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Workflow Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxWorkflows_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxWorkflows_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Zahlung Kategorie ähnelt.
        /// </summary>
        public static string Historie_Filter_CheckboxZahlung_TooltipText => ResourceManager.GetString("Historie_Filter_CheckboxZahlung_TooltipText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Einkauf ähnelt.
        /// </summary>
        public static string Historie_Filter_Einkauf => ResourceManager.GetString("Historie_Filter_Einkauf", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Historie ähnelt.
        /// </summary>
        public static string Historie_Filter_Historie => ResourceManager.GetString("Historie_Filter_Historie", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kunde ähnelt.
        /// </summary>
        public static string Historie_Filter_Kunde => ResourceManager.GetString("Historie_Filter_Kunde", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Rechnung ähnelt.
        /// </summary>
        public static string Historie_Filter_Rechnung => ResourceManager.GetString("Historie_Filter_Rechnung", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Retoure ähnelt.
        /// </summary>
        public static string Historie_Filter_Retoure => ResourceManager.GetString("Historie_Filter_Retoure", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Sonstiges ähnelt.
        /// </summary>
        public static string Historie_Filter_Sonstiges => ResourceManager.GetString("Historie_Filter_Sonstiges", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Versand ähnelt.
        /// </summary>
        public static string Historie_Filter_Versand => ResourceManager.GetString("Historie_Filter_Versand", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Workflows ähnelt.
        /// </summary>
        public static string Historie_Filter_Workflows => ResourceManager.GetString("Historie_Filter_Workflows", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Zahlung ähnelt.
        /// </summary>
        public static string Historie_Filter_Zahlung => ResourceManager.GetString("Historie_Filter_Zahlung", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Zeitraum ähnelt.
        /// </summary>
        public static string Historie_Filter_Zeitraum => ResourceManager.GetString("Historie_Filter_Zeitraum", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Der Auftrag wurde nicht gefunden. Eventuell wurde er bereits entfernt. ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Auftrag_Message => ResourceManager.GetString("Historie_MissingObject_Auftrag_Message", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Auftrag nicht vorhanden ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Auftrag_Title => ResourceManager.GetString("Historie_MissingObject_Auftrag_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Die Einkaufsbestellung wurde nicht gefunden. Eventuell wurde sie bereits entfernt. ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Lieferantenbestellung_Message => ResourceManager.GetString("Historie_MissingObject_Lieferantenbestellung_Message", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Bestellung nicht vorhanden ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Lieferantenbestellung_Title => ResourceManager.GetString("Historie_MissingObject_Lieferantenbestellung_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Der Lieferschein wurde nicht gefunden. Eventuell wurde er bereits entfernt. ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Lieferschein_Message => ResourceManager.GetString("Historie_MissingObject_Lieferschein_Message", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Lieferschein nicht vorhanden ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Lieferschein_Title => ResourceManager.GetString("Historie_MissingObject_Lieferschein_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Die Rechnung wurde nicht gefunden. Eventuell wurde sie bereits entfernt. ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Rechnung_Message => ResourceManager.GetString("Historie_MissingObject_Rechnung_Message", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Rechnung nicht vorhanden ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Rechnung_Title => ResourceManager.GetString("Historie_MissingObject_Rechnung_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Die Rechnungskorrektur wurde nicht gefunden. Eventuell wurde sie bereits entfernt. ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Rechnungskorrektur_Message => ResourceManager.GetString("Historie_MissingObject_Rechnungskorrektur_Message", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Rechnungskorrektur nicht vorhanden ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Rechnungskorrektur_Title => ResourceManager.GetString("Historie_MissingObject_Rechnungskorrektur_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Die Retoure wurde nicht gefunden. Eventuell wurde sie bereits entfernt. ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Retoure_Message => ResourceManager.GetString("Historie_MissingObject_Retoure_Message", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Retoure nicht vorhanden ähnelt.
        /// </summary>
        public static string Historie_MissingObject_Retoure_Title => ResourceManager.GetString("Historie_MissingObject_Retoure_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Notiz ähnelt.
        /// </summary>
        public static string Historie_Notiz => ResourceManager.GetString("Historie_Notiz", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Info: ähnelt.
        /// </summary>
        public static string Historie_Ordernumber_Label => ResourceManager.GetString("Historie_Ordernumber_Label", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Meldung in Zwischenablage kopieren ähnelt.
        /// </summary>
        public static string InfoDialog_CopyButtonText => ResourceManager.GetString("InfoDialog_CopyButtonText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Hinweis ähnelt.
        /// </summary>
        public static string InfoDialog_Title => ResourceManager.GetString("InfoDialog_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Informationen zur UmV ! ähnelt.
        /// </summary>
        public static string InfoDialog_Title_UstPruefung => ResourceManager.GetString("InfoDialog_Title_UstPruefung", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Bankname ähnelt.
        /// </summary>
        public static string Kontodaten_BankName => ResourceManager.GetString("Kontodaten_BankName", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Bankverbindung ähnelt.
        /// </summary>
        public static string Kontodaten_Bankverbindung => ResourceManager.GetString("Kontodaten_Bankverbindung", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die BIC ähnelt.
        /// </summary>
        public static string Kontodaten_BIC => ResourceManager.GetString("Kontodaten_BIC", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die BLZ ähnelt.
        /// </summary>
        public static string Kontodaten_BLZ => ResourceManager.GetString("Kontodaten_BLZ", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die CVV / CSV ähnelt.
        /// </summary>
        public static string Kontodaten_CVV => ResourceManager.GetString("Kontodaten_CVV", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Gültigkeit ähnelt.
        /// </summary>
        public static string Kontodaten_Gueltigkeit => ResourceManager.GetString("Kontodaten_Gueltigkeit", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die IBAN ähnelt.
        /// </summary>
        public static string Kontodaten_IBAN => ResourceManager.GetString("Kontodaten_IBAN", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kontoinhaber ähnelt.
        /// </summary>
        public static string Kontodaten_Inhaber => ResourceManager.GetString("Kontodaten_Inhaber", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kartennr ähnelt.
        /// </summary>
        public static string Kontodaten_KartenNr => ResourceManager.GetString("Kontodaten_KartenNr", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kartentyp ähnelt.
        /// </summary>
        public static string Kontodaten_Kartentyp => ResourceManager.GetString("Kontodaten_Kartentyp", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Konto Nr. ähnelt.
        /// </summary>
        public static string Kontodaten_KontoNr => ResourceManager.GetString("Kontodaten_KontoNr", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kreditkarte ähnelt.
        /// </summary>
        public static string Kontodaten_Kreditkarte => ResourceManager.GetString("Kontodaten_Kreditkarte", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge für den Link zur Dokumentation.
        /// </summary>
        public static string Kontodaten_Link => ResourceManager.GetString("Kontodaten_Link", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Der Kundendatensatz enthält mehrere Konten. Sie können diese nutzen oder bearbeiten. ähnelt.
        /// </summary>
        public static string Kontodaten_Subtitle => ResourceManager.GetString("Kontodaten_Subtitle", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Kontodaten ähnelt.
        /// </summary>
        public static string Kontodaten_Title => ResourceManager.GetString("Kontodaten_Title", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Abfrage ausführen ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_AbfrageStarten => ResourceManager.GetString("Ustid_Abfrage_AbfrageStarten", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Amtliche Bestätigung anfordern ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_AmtlicheBestaetigung => ResourceManager.GetString("Ustid_Abfrage_AmtlicheBestaetigung", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Firma / Firmen Name ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_FirmenName => ResourceManager.GetString("Ustid_Abfrage_FirmenName", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Abfrage-Ergebnis ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_InfoText => ResourceManager.GetString("Ustid_Abfrage_InfoText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Für Ihre Firma ist keine deutsche USt-IdNr. hinterlegt. Ohne eigene USt-IdNr. kann keine Bestätigung angefordert werden. ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_KeineUstidInfoText => ResourceManager.GetString("Ustid_Abfrage_KeineUstidInfoText", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Abfrage nicht ausführbar ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_NichtAusfuehrbar => ResourceManager.GetString("Ustid_Abfrage_NichtAusfuehrbar", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Schlüssel ist ungültig ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_Result_Invalid => ResourceManager.GetString("Ustid_Abfrage_Result_Invalid", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Noch nicht überprüft ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_Result_NotChecked => ResourceManager.GetString("Ustid_Abfrage_Result_NotChecked", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Schlüssel ist gültig und aktuell ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_Result_Valid => ResourceManager.GetString("Ustid_Abfrage_Result_Valid", resourceCulture);

        /// <summary>
        ///     Sucht eine lokalisierte Zeichenfolge, die Schlüssel ist veraltet ähnelt.
        /// </summary>
        public static string Ustid_Abfrage_Result_Valid_Outdated => ResourceManager.GetString("Ustid_Abfrage_Result_Valid_Outdated", resourceCulture);
    }
}
