namespace CYLATRO.Wawi.ListView.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ListViewResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ListViewResources() {
        }
        
        /// <summary>
        ///   Gibt die vom <see cref="global::System.Resources.ResourceManager"/> für diese Klasse zwischengespeicherte, statische Instanz zurück.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CYLATRO.Wawi.ListView.Properties.ListViewResources", typeof(ListViewResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unzureichende Berechtigung für Informationssicht ähnelt.
        /// </summary>
        public static string CellStyles_KeineBerechtigungFuerInforamtionseinsicht {
            get {
                return ResourceManager.GetString("CellStyles_KeineBerechtigungFuerInforamtionseinsicht", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spaltenauswahl ähnelt.
        /// </summary>
        public static string CellStyles_SpalteneditorAnzeigen {
            get {
                return ResourceManager.GetString("CellStyles_SpalteneditorAnzeigen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export nach CSV fehlgeschlagen ähnelt.
        /// </summary>
        public static string CSVExportFail {
            get {
                return ResourceManager.GetString("CSVExportFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export ähnelt.
        /// </summary>
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Export nach CSV ähnelt.
        /// </summary>
        public static string ExportToCSV {
            get {
                return ResourceManager.GetString("ExportToCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die _Labels anzeigen ähnelt.
        /// </summary>
        public static string ListView_ContextMenu_AddLabels {
            get {
                return ResourceManager.GetString("ListView_ContextMenu_AddLabels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Label vorhanden ähnelt.
        /// </summary>
        public static string ListView_ContextMenu_AddLabels_KeineVorhanden {
            get {
                return ResourceManager.GetString("ListView_ContextMenu_AddLabels_KeineVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierte Zelle in Zwischenablage kopieren  ähnelt.
        /// </summary>
        public static string ListView_ContextMenu_CopySelectedCellValueToClipboard {
            get {
                return ResourceManager.GetString("ListView_ContextMenu_CopySelectedCellValueToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markierte Zeilen in Zwischenablage kopieren ähnelt.
        /// </summary>
        public static string ListView_ContextMenu_CopySelectedRowsToClipboard {
            get {
                return ResourceManager.GetString("ListView_ContextMenu_CopySelectedRowsToClipboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die _Labels entfernen ähnelt.
        /// </summary>
        public static string ListView_ContextMenu_RemoveLabels {
            get {
                return ResourceManager.GetString("ListView_ContextMenu_RemoveLabels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Label vorhanden ähnelt.
        /// </summary>
        public static string ListView_ContextMenu_RemoveLabels_KeineVorhanden {
            get {
                return ResourceManager.GetString("ListView_ContextMenu_RemoveLabels_KeineVorhanden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine Daten vorhanden ähnelt.
        /// </summary>
        public static string ListView_KeineDaten {
            get {
                return ResourceManager.GetString("ListView_KeineDaten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;Benutzer wählen&apos; ähnelt.
        /// </summary>
        public static string SpaltenEditor_Benutzer_GroupBox_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_Benutzer_GroupBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auf Standardwert zurücksetzen ähnelt.
        /// </summary>
        public static string SpaltenEditor_Buttons_ResetLayoutToDefault {
            get {
                return ResourceManager.GetString("SpaltenEditor_Buttons_ResetLayoutToDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die _global (&lt;Benutzer global definieren&gt;) ähnelt.
        /// </summary>
        public static string SpaltenEditor_ChangeUser_GlobalUserName {
            get {
                return ResourceManager.GetString("SpaltenEditor_ChangeUser_GlobalUserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungsänderung könnte zu ungewünschtem Verhalten führen. Wollen Sie fortfahren? ähnelt.
        /// </summary>
        public static string SpaltenEditor_ChangeUser_MessageBox_Message {
            get {
                return ResourceManager.GetString("SpaltenEditor_ChangeUser_MessageBox_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sicherheitsabfrage ähnelt.
        /// </summary>
        public static string SpaltenEditor_ChangeUser_MessageBox_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_ChangeUser_MessageBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziehen Sie in diesem Spaltenbereich, um die Spalte zu {0} ähnelt.
        /// </summary>
        public static string SpaltenEditor_DragDrop_CannotMoveColumn {
            get {
                return ResourceManager.GetString("SpaltenEditor_DragDrop_CannotMoveColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ziehen Sie die Spalte in diesen Bereich, um sie zu verstecken ähnelt.
        /// </summary>
        public static string SpaltenEditor_DragDrop_Hint {
            get {
                return ResourceManager.GetString("SpaltenEditor_DragDrop_Hint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spalten ähnelt.
        /// </summary>
        public static string SpaltenEditor_DragDrop_Spalten {
            get {
                return ResourceManager.GetString("SpaltenEditor_DragDrop_Spalten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die verschieben ähnelt.
        /// </summary>
        public static string SpaltenEditor_DragDrop_Verschiebe {
            get {
                return ResourceManager.GetString("SpaltenEditor_DragDrop_Verschiebe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokumentation ähnelt.
        /// </summary>
        public static string SpaltenEditor_Header_Dokulink {
            get {
                return ResourceManager.GetString("SpaltenEditor_Header_Dokulink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Auswahl hat Auswirkungen auf {0} Benutzer ({1}) ähnelt.
        /// </summary>
        public static string SpaltenEditor_Header_Subtitle {
            get {
                return ResourceManager.GetString("SpaltenEditor_Header_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spalteneditor &quot;{0}&quot; ähnelt.
        /// </summary>
        public static string SpaltenEditor_Header_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_Header_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spalteneditor ähnelt.
        /// </summary>
        public static string SpaltenEditor_Header_Title_NoName {
            get {
                return ResourceManager.GetString("SpaltenEditor_Header_Title_NoName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Layout kann nicht angepasst werden: ähnelt.
        /// </summary>
        public static string SpaltenEditor_LayoutKannNichtAngepasstWerden {
            get {
                return ResourceManager.GetString("SpaltenEditor_LayoutKannNichtAngepasstWerden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ihre Spaltenänderungen konnten nicht gespeichert werden: ähnelt.
        /// </summary>
        public static string Spalteneditor_LayoutKonnteNichtGespeichertWerden_MessageBox_Message {
            get {
                return ResourceManager.GetString("Spalteneditor_LayoutKonnteNichtGespeichertWerden_MessageBox_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;Listenoptionen&apos; ähnelt.
        /// </summary>
        public static string SpaltenEditor_ListenOptionen_GroupBox_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_ListenOptionen_GroupBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;Sichtbare Spalten&apos; ähnelt.
        /// </summary>
        public static string SpaltenEditor_SichtbareSpalten_GroupBox_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_SichtbareSpalten_GroupBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} von {1} Spalten sind ausgewählt. Spalten müssen via Drag&apos;n&apos;Drop in diesen Bereich gezogen werden, damit Sie nutzbar sind. ähnelt.
        /// </summary>
        public static string SpaltenEditor_SichtbareSpalten_ListView_Summary {
            get {
                return ResourceManager.GetString("SpaltenEditor_SichtbareSpalten_ListView_Summary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suche nach sichtbaren Spalten ähnelt.
        /// </summary>
        public static string SpaltenEditor_SichtbareSpalten_Search_NullText {
            get {
                return ResourceManager.GetString("SpaltenEditor_SichtbareSpalten_Search_NullText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzeigeformat ähnelt.
        /// </summary>
        public static string SpaltenEditor_SpalteFormat_Header {
            get {
                return ResourceManager.GetString("SpaltenEditor_SpalteFormat_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard ähnelt.
        /// </summary>
        public static string SpaltenEditor_SpalteFormat_StandardNullText {
            get {
                return ResourceManager.GetString("SpaltenEditor_SpalteFormat_StandardNullText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ähnelt.
        /// </summary>
        public static string SpaltenEditor_Speichern_ErrorWindow_Message {
            get {
                return ResourceManager.GetString("SpaltenEditor_Speichern_ErrorWindow_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die &apos;Ausgeblendete Spalten&apos; ähnelt.
        /// </summary>
        public static string SpaltenEditor_UnsichtbareSpalten_GroupBox_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_UnsichtbareSpalten_GroupBox_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} von {1} Spalten sind ausgeblendet. ähnelt.
        /// </summary>
        public static string SpaltenEditor_UnsichtbareSpalten_ListView_Summary {
            get {
                return ResourceManager.GetString("SpaltenEditor_UnsichtbareSpalten_ListView_Summary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suche nach ausgeblendeten Spalten ähnelt.
        /// </summary>
        public static string SpaltenEditor_UnsichtbareSpalten_Search_NullText {
            get {
                return ResourceManager.GetString("SpaltenEditor_UnsichtbareSpalten_Search_NullText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spalteneditor ähnelt.
        /// </summary>
        public static string SpaltenEditor_Window_Title {
            get {
                return ResourceManager.GetString("SpaltenEditor_Window_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die aus {0} Einträgen geladen ähnelt.
        /// </summary>
        public static string SqlListView_Einträge_geladen {
            get {
                return ResourceManager.GetString("SqlListView_Einträge_geladen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mehr laden ähnelt.
        /// </summary>
        public static string SqlListView_Weitere_laden {
            get {
                return ResourceManager.GetString("SqlListView_Weitere_laden", resourceCulture);
            }
        }
    }
}
