namespace CYLATRO.Wawi.ListView.Contracts.Datasource
{
    /// <summary>
    /// One ORDER BY entry of a server-side sorted list: a field and "ASC" or "DESC".
    /// </summary>
    public sealed class SortColumn : IEquatable<SortColumn>
    {
        public SortColumn(string fieldName, string direction)
        {
            FieldName = fieldName;
            Direction = direction;
        }

        public string FieldName { get; }

        public string Direction { get; }

        public bool Equals(SortColumn other) =>
            other is not null && FieldName == other.FieldName && string.Equals(Direction, other.Direction, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => Equals(obj as SortColumn);

        public override int GetHashCode() => HashCode.Combine(FieldName, Direction?.ToUpperInvariant());
    }
}
