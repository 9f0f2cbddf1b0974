/*
 * Contract for reading one user's ticket-system search filters and for inserting, updating or
 * deleting filters in batches.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;

namespace CYLATRO.Data.DataGateway.Contracts.Benutzer
{
    /// <summary>The users' saved search filters.</summary>
    public interface IBenutzerSuchfilterDataGateway
    {
        /// <summary>The service desk filters the user saved.</summary>
        IEnumerable<BenutzerSucheFilterDto> GetBenutzerFilterTicketsystem(BenutzerKey benutzerKey);

        /// <summary>
        /// Each call takes a batch, so several filters are written in one call.
        /// </summary>
        void InsertBenutzerFilter(IEnumerable<BenutzerSucheFilterDto> filters);

        void UpdateBenutzerFilter(IEnumerable<BenutzerSucheFilterDto> filters);

        /// <summary>
        /// Removes filters by their key only.
        /// </summary>
        void DeleteBenutzerFilter(IEnumerable<BenutzerSuchfilterKey> filterKeys);
    }
}
