using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter
{
    /// <summary>A saved filter with its criteria (<see cref="Model"/>) and the data it is stored under.</summary>
    public class FilterContainer
    {
        public FilterModel Model { get; set; }

        public BenutzerSuchfilterKey BenutzerSuchfilterKey { get; set; }

        public BenutzerKey BenutzerKey { get; set; }

        public SuchfilterModus Modus { get; set; }

        public string FilterBezeichnung { get; set; }

        public SuchfilterTyp SuchfilterTyp { get; set; }
    }
}
