using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace CYLATRO.Database
{
    /// <summary>
    /// SQLServer exception templates collection class
    /// </summary>
    public class SqlExceptionTemplateCollection
    {
        /// <summary>
        /// Shared link appended to every user-facing message built below.
        /// </summary>
        private const string databaseCleanupGuideUrl = "https://guide.example/wawi/datenbank/datenbankverwaltung-zur-administration/#datenbank-bereinigen";
        /// <summary>
        /// Gets a collection of SqlExceptionTemplates that describes a file place lack in the excepion message
        /// </summary>
        public IList<SqlExceptionTemplate> FilespaceExceptionTemplates { get; }

        /// <summary>
        /// Initializes a new instance of the SqlExceptionTemplateCollection class
        /// </summary>
        public SqlExceptionTemplateCollection()
        {
            FilespaceExceptionTemplates = new List<SqlExceptionTemplate>();
            InitializeTemplateCollections();
        }


        private void InitializeTemplateCollections()
        {
            // Templates are built fresh per collection instance; numbers and match texts must stay
            // distinct so at most one template matches.
            FilespaceExceptionTemplates.Add(
                new SqlExceptionTemplate(
                    $"Es ist nicht genügend Speicherplatz auf ihrer Festplatte vorhanden, die Operation durchzuführen. Machen sie Speicherplatz frei. Es könnte helfen die CYLATRO-Wawi-Datenbank zu bereinigen. Eine Anleitung hierzu finden sie unter: {databaseCleanupGuideUrl}",
                    1101,
                    new[]
                    {
                        "nicht genügend Speicherplatz verfügbar ist. Speicherplatz kann durch Löschen von Objekten in der Dateigruppe, Hinzufügen von Dateien zur Dateigruppe oder Festlegen der automatischen Vergrößerung für vorhandene Dateien in der Dateigruppe gewonnen werden.",
                        "filegroup is full. Create disk space by deleting unneeded files, dropping objects in the filegroup, adding additional files to the filegroup, or setting autogrowth on for existing files in the filegroup."
                    }
                ));

            // Error 1827 is the size-limit case; its match texts are only the leading part of the
            // server message because the limit value follows.
            FilespaceExceptionTemplates.Add(
                new SqlExceptionTemplate(
                    $"Sie haben das Speicherplatz-Limit der von Ihnen lizensierten SQL Server Edition überschritten. Machen sie Speicherplatz frei, um die Operation durchführen zu können. Es könnte helfen die CYLATRO-Wawi-Datenbank zu bereinigen. Eine Anleitung hierzu finden sie unter: {databaseCleanupGuideUrl}",
                    1827,
                    new[]
                    {
                        "Fehler bei CREATE DATABASE oder ALTER DATABASE, da die sich ergebende Gesamtgröße der Datenbank das lizenzierte Limit von",
                        "CREATE DATABASE or ALTER DATABASE failed because the resulting cumulative database size would exceed your licensed limit of"
                    }
                ));
        }

        /// <summary>
        /// Counts an error number of the exception and detects exception message,
        /// returns a collection of SqlExceptionTemplates that describes a file place lack in the excepion message
        /// </summary>
        /// <param name="exception">A collection of SqlExceptionTemplates that describes a file place lack in the excepion message</param>
        /// <returns>An SqlExceptionTemplate object that describes a file place lack in the excepion message</returns>
        public static SqlExceptionTemplate GetMatchingSolvableFilespaceExceptionTemplate(SqlException exception)
        {
            // SingleOrDefault returns null when nothing matches and throws if two templates match
            // the same exception, so overlapping templates would break callers.
            var templates = new SqlExceptionTemplateCollection();
            return templates.FilespaceExceptionTemplates
                .SingleOrDefault(exceptionTemplate => exceptionTemplate.MatchesException(exception));
        }
    }
}
