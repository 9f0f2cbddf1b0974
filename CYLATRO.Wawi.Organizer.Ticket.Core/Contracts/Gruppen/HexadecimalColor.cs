namespace CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Gruppen
{
    /// <summary>A group's colour as the hexadecimal string it is stored as (#RRGGBB).</summary>
    public sealed class HexadecimalColor
    {
        public HexadecimalColor(string colorString)
        {
            ColorString = colorString;
        }

        public string ColorString { get; }

        public override bool Equals(object obj) => obj is HexadecimalColor other && string.Equals(other.ColorString, ColorString, StringComparison.OrdinalIgnoreCase);

        public override int GetHashCode() => ColorString?.ToUpperInvariant().GetHashCode() ?? 0;

        public override string ToString() => ColorString;
    }
}
