using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.Authorization
{
    /// <summary>
    /// A user offered for selection (key and display name).
    /// </summary>
    public class BenutzerSelectionDto
    {
        public BenutzerKey BenutzerKey { get; set; }
        public string BenutzerName { get; set; }
    }
}
