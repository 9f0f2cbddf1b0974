/*
 * Stores a user's ticket list filter as one text value under a fixed setting name. Format writes
 * one name=value line per field, and Parse reads them back, falling back to defaults for missing
 * or unreadable values.
 */
using System.Globalization;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Repository
{
    /// <summary>
    /// Keeps each user's list settings in Ticketsystem.tBenutzerEinstellung as one line per setting; values of other kinds
    /// (enum names, key numbers) are written invariantly. A user without stored settings gets null.
    /// </summary>
    public sealed class ServicedeskQuickFilterService : IServicedeskQuickFilterService
    {
        internal const string SettingName = "Ticketliste.Filter";

        /// <summary>
        /// Takes the first matching row; a missing row and a NULL cWert both give null rather than
        /// default settings.
        /// </summary>
        public TicketListFilterDto GetServicedeskTicketListQuickFilterSettings(BenutzerKey benutzer)
        {
            var text = TicketsystemDatabase.Query("SELECT cWert FROM Ticketsystem.tBenutzerEinstellung WHERE kBenutzer = @kBenutzer AND cName = @cName",
                r => r.GetString("cWert"), ("@kBenutzer", benutzer.Identifier), ("@cName", SettingName)).FirstOrDefault();
            return text is null ? null : Parse(text);
        }

        public void SaveServicedeskTicketListFilterSettings(BenutzerKey benutzer, TicketListFilterDto settings) =>
            TicketsystemDatabase.Execute(@"UPDATE Ticketsystem.tBenutzerEinstellung SET cWert = @cWert WHERE kBenutzer = @kBenutzer AND cName = @cName;
IF @@ROWCOUNT = 0 INSERT INTO Ticketsystem.tBenutzerEinstellung (kBenutzer, cName, cWert) VALUES (@kBenutzer, @cName, @cWert);",
                ("@kBenutzer", benutzer.Identifier), ("@cName", SettingName), ("@cWert", Format(settings)));

        /// <summary>
        /// Enums are written by name. For example, labels 3 and 8 with no user filter give
        /// 'Gruppen=3,8' and 'Filter='. Line feeds in the search text become spaces, so the text
        /// cannot split into a second line.
        /// </summary>
        internal static string Format(TicketListFilterDto settings) => string.Join("\n", new[]
        {
            "QuickFilter=" + string.Join(",", settings.ActiveQuickFilters),
            "Papierkorb=" + (settings.IsPaperbinRequested ? "1" : "0"),
            "Gruppen=" + string.Join(",", settings.SelectedLabels.Select(l => l.Identifier.ToString(CultureInfo.InvariantCulture))),
            "Filter=" + (settings.SelectedUserFilter?.Identifier.ToString(CultureInfo.InvariantCulture) ?? string.Empty),
            "Sortierung=" + settings.SortField,
            "Richtung=" + settings.SortDirection,
            "Ort=" + settings.FilterLocation,
            "AlleGruppen=" + (settings.ShowAllLabelsInTree ? "1" : "0"),
            "Suche=" + (settings.FilterString ?? string.Empty).Replace("\n", " "),
        });

        /// <summary>
        /// Each line is split at its first '=' only, so 'Suche=a=b' keeps 'a=b'. Lines without '='
        /// are dropped, and absent names read as empty, which gives defaults. Unknown quick filter
        /// names are skipped, but a non-number in Gruppen makes int.Parse throw, and a name
        /// appearing twice makes ToDictionary throw. An empty search string becomes null.
        /// </summary>
        internal static TicketListFilterDto Parse(string text)
        {
            var values = text.Split('\n').Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            string Value(string name) => values.TryGetValue(name, out var v) ? v : string.Empty;
            IEnumerable<string> List(string name) => Value(name).Split(',', StringSplitOptions.RemoveEmptyEntries);
            return new TicketListFilterDto
            {
                ActiveQuickFilters = List("QuickFilter").Select(x => Enum.TryParse<TicketListQuickFilter>(x, out var f) ? (TicketListQuickFilter?)f : null)
                    .Where(f => f.HasValue).Select(f => f.Value).ToList(),
                IsPaperbinRequested = Value("Papierkorb") == "1",
                SelectedLabels = List("Gruppen").Select(x => new LabelKey(int.Parse(x, CultureInfo.InvariantCulture))).ToList(),
                SelectedUserFilter = int.TryParse(Value("Filter"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var filter) ? new BenutzerSuchfilterKey(filter) : null,
                SortField = Enum.TryParse<SortingColumn>(Value("Sortierung"), out var column) ? column : default,
                SortDirection = Enum.TryParse<SortingDirection>(Value("Richtung"), out var direction) ? direction : default,
                FilterLocation = Enum.TryParse<FilterLocation>(Value("Ort"), out var location) ? location : default,
                ShowAllLabelsInTree = Value("AlleGruppen") == "1",
                FilterString = Value("Suche").Length == 0 ? null : Value("Suche"),
            };
        }
    }
}
