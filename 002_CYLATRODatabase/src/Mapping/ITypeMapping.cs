/*
 * Maps a CLR Type to table, schema and database names and carries its column, relation and
 * key-column mappings. It also holds a stored-procedure mapping, a fixed find-all query and the
 * escaped and qualified name strings.
 */
using System;
using System.Collections.Generic;

namespace CYLATRO.Database.Mapping
{
    public interface ITypeMapping
    {
        Type Type { get; }
        string Table { get; }
        string Schema { get; }
        string Database { get; }
        string FixedFindAllQuery { get; }
        string EscapedSchemaWithDatabase { get; }
        IStoredProcedureMapping StoredProcedureMapping { get; }

        IColumnMappingCollection ColumnMappings { get; }
        IRelationMappingCollection RelationMappings { get; }
        IEnumerable<ColumnMapping> KeyColumns { get; }
        string QualifiedTableName { get; }
    }
}
