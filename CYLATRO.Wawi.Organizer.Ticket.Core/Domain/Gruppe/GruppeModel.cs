using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Gruppe
{
    /// <summary>A ticket group (label) as the list and the group tree show it. Two models are equal when their keys are.</summary>
    public class GruppeModel
    {
        public GruppeModel(LabelKey gruppeKey, LabelKey parentKey, string displayText, string color, int sort)
        {
            GruppeKey = gruppeKey;
            Parent = parentKey ?? LabelKey.NoParent;
            DisplayText = displayText;
            Color = new HexadecimalColor(color);
            Sort = sort;
        }

        public LabelKey GruppeKey { get; }

        public LabelKey Parent { get; }

        public string DisplayText { get; }

        public HexadecimalColor Color { get; }

        public int Sort { get; }

        /// <summary>Whether the current user may see the group's tickets.</summary>
        public bool IsPermittedToCurrentUser { get; set; } = true;

        public LabelKey GetKey() => GruppeKey;

        /// <summary>The built-in group that stands for "tickets without a group".</summary>
        public static GruppeModel GetDefaultGruppe() => new GruppeModel(LabelKey.Default, LabelKey.NoParent, string.Empty, null, 0);

        public override bool Equals(object obj) => obj is GruppeModel other && Equals(other.GruppeKey, GruppeKey);

        public override int GetHashCode() => GruppeKey?.GetHashCode() ?? 0;
    }
}
