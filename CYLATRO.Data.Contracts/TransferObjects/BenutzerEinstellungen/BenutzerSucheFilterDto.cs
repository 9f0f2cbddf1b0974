using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen
{
    /// <summary>A user's saved search filter as stored; <see cref="FilterValue"/> holds the serialized filter criteria.</summary>
    public class BenutzerSucheFilterDto
    {
        public BenutzerSuchfilterKey BenutzerSuchfilterKey { get; set; }

        public BenutzerKey BenutzerKey { get; set; }

        public SuchfilterModus Modus { get; set; }

        public SuchfilterTyp SuchfilterTyp { get; set; }

        public string FilterBezeichnung { get; set; }

        public string FilterValue { get; set; }
    }
}
