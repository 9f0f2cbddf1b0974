using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen
{
    /// <summary>
    /// A list layout of one user (or the global user) as read from or written to dbo.tUserLayout.
    /// </summary>
    public class ListViewLayoutDto
    {
        public BenutzerKey BenutzerKey { get; set; }
        public ListViewLayoutKey ListViewLayoutKey { get; set; }
        public GridLayout.GridLayout LayoutValue { get; set; }
        public LayoutSettingKey LayoutSettingKey { get; set; }
    }
}
