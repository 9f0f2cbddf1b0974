/*
 * Holds one foreign-key relation, pointing from a source schema, table and column to a target
 * schema, table and column, with a name and a style. ForeignKeyCollector creates one with an empty
 * name for each forward key, and one named entry with source and target swapped for each reverse
 * key.
 */
namespace CYLATRO.Database.Structure
{
    internal struct ForeignKey
    {
        public string Name { get; }
        public ForeignKeyStyle Style { get; }
        public string SourceSchema { get; }
        public string SourceTable { get; }
        public string SourceColumn { get; }
        public string TargetSchema { get; }
        public string TargetTable { get; }
        public string TargetColumn { get; }

        public ForeignKey(string name, ForeignKeyStyle style, string sourceSchema, string sourceTable, string sourceColumn, string targetSchema, string targetTable, string targetColumn)
        {
            Name = name;
            Style = style;
            SourceSchema = sourceSchema;
            SourceTable = sourceTable;
            SourceColumn = sourceColumn;
            TargetSchema = targetSchema;
            TargetTable = targetTable;
            TargetColumn = targetColumn;
        }
    }
}
