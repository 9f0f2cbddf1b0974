/*
 * Holds the list view's translation keys as string constants, each equal to its own name, so code
 * can look up localized text without repeating literal strings.
 */
namespace CYLATRO.Wawi.ListView
{
    /// <summary>
    /// Because these are const, their values are copied into the assemblies that use them at
    /// compile time, so changing a value requires rebuilding those assemblies.
    /// </summary>
    public class TranslationKeys
    {
        public const string CYLATRO_Wawi_ListView_ColumnEditor_ChangeUser = "CYLATRO_Wawi_ListView_ColumnEditor_ChangeUser";
        public const string CYLATRO_Wawi_ListView_ColumnEditor_HeaderTitle = "CYLATRO_Wawi_ListView_ColumnEditor_HeaderTitle"; 
        public const string CYLATRO_Wawi_ListView_ColumnEditor_HeaderSubtitle = "CYLATRO_Wawi_ListView_ColumnEditor_HeaderSubtitle";
        public const string CYLATRO_Wawi_ListView_ColumnEditor_ChangeUserMessageTitle = "CYLATRO_Wawi_ListView_ColumnEditor_ChangeUserMessageTitle";
        public const string CYLATRO_Wawi_ListView_Export = "CYLATRO_Wawi_ListView_Export";
        public const string CYLATRO_Wawi_ListView_ExportToCSV = "CYLATRO_Wawi_ListView_ExportToCSV";
        public const string CYLATRO_Wawi_ListView_DialogHeader = "CYLATRO_Wawi_ListView_DialogHeader";
        public const string CYLATRO_Wawi_ListView_CSVExportFail = "CYLATRO_Wawi_ListView_CSVExportFail";
    }
}
