using System.Collections.Generic;

namespace CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout
{
    /// <summary>
    /// A list layout as stored per user: the columns by field name and the conditional formatting
    /// (DevExpress layout XML holding only the format conditions).
    /// </summary>
    public class GridLayout
    {
        /// <summary>
        /// A layout without columns; it counts as invalid and is never saved.
        /// </summary>
        public static readonly GridLayout Empty = new GridLayout(new Dictionary<string, GridLayoutColumn>(), string.Empty);

        public GridLayout(Dictionary<string, GridLayoutColumn> columns, string formats)
        {
            Columns = columns ?? new Dictionary<string, GridLayoutColumn>();
            Formats = formats;
        }

        public Dictionary<string, GridLayoutColumn> Columns { get; }

        public string Formats { get; }
    }
}
