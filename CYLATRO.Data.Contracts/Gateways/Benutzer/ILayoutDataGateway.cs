using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Keys;

namespace CYLATRO.Data.Contracts.Gateways.Benutzer
{
    /// <summary>
    /// Reads and writes the list layouts of dbo.tUserLayout.
    /// </summary>
    public interface ILayoutDataGateway
    {
        /// <summary>
        /// The user's own stored layout, or null.
        /// </summary>
        ListViewLayoutDto GetBenutzerListViewLayout(BenutzerKey benutzerKey, ListViewLayoutKey layoutKey);

        /// <summary>
        /// The global user's stored layout, or null.
        /// </summary>
        ListViewLayoutDto GetGlobalListViewLayout(ListViewLayoutKey layoutKey);

        /// <summary>
        /// The stored rows of the name for the user and for the fallback user (either may be missing).
        /// </summary>
        IList<UserLayoutDto> GetNamedBenutzerLayoutAndFallback(BenutzerKey benutzerKey, BenutzerKey fallbackBenutzerKey, NamedLayoutKey layoutKey);

        /// <summary>
        /// Stores the layouts for the user, inserting new and updating stored ones.
        /// </summary>
        bool InsertOrUpdateLayoutData(BenutzerKey benutzerKey, IList<ListViewLayoutDto> layouts);

        void SaveLayout(string layoutValue, NamedLayoutKey layoutKey, BenutzerKey benutzerKey);

        /// <summary>
        /// Drops every cached layout, so the next read comes from the database.
        /// </summary>
        void InvalidateCache();
    }
}
