using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen
{
    /// <summary>
    /// A stored layout row by name, with its serialized value as text.
    /// </summary>
    public class UserLayoutDto
    {
        public BenutzerKey BenutzerKey { get; set; }
        public NamedLayoutKey NamedLayoutKey { get; set; }
        public string LayoutValue { get; set; }
    }
}
