/*
 * Copies an in-memory sequence of objects into a new SQL Server local temporary table and returns
 * the table's name. ToDataTable turns each public property of a supported scalar or enum type into
 * a DataColumn and each item into a row; CreateScriptLines and CreateTempTableScript turn those
 * columns into a CREATE TABLE statement with SQL type, nullability and an optional primary key.
 * The statement runs on the caller's connection and the rows follow through SqlBulkCopy within the
 * connection's current transaction. Sync and async overloads funnel into five-argument forms, with
 * a GUID-based name when none is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using CYLATRO.Database.Conversion;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database.QueryTools
{
    public static class SqlTempTableCreator
    {
        /// <summary>
        /// CLR types whose properties become columns; enums are accepted separately in IsSupported.
        /// </summary>
        private static readonly Type[] SupportedTypes;
        /// <summary>
        /// Types whose columns allow NULL; ToDataTable checks the declared property type against
        /// this list, not the unwrapped one.
        /// </summary>
        private static readonly Type[] NullableTypes;

        static SqlTempTableCreator()
        {
            // Several of these arrays repeat entries; they are only searched with Contains, so
            // repeats change nothing.
            var typesNullableBool = new[] { typeof(bool?), typeof(bool?) };
            var typesNullableByteArray = new[] { typeof(byte?[]) };
            var typesNullableDatetime = new[] { typeof(DateTime?) };
            var typesNullableNumeric =
                new[]
                {
                    typeof(short?), typeof(int?), typeof(long?), typeof(int?), typeof(decimal?), typeof(decimal?),
                    typeof(double?), typeof(double?), typeof(float?), typeof(long?), typeof(short?), typeof(uint?),
                    typeof(ulong?),
                    typeof(byte?)
                };

            var typesBool = new[] { typeof(bool), typeof(bool) };
            var typesNumeric =
                new[]
                {
                    typeof(short), typeof(int), typeof(long), typeof(int), typeof(decimal), typeof(decimal),
                    typeof(double), typeof(double), typeof(float), typeof(long), typeof(short), typeof(uint),
                    typeof(ulong),
                    typeof(byte)
                };
            var typesString = new[] { typeof(string), typeof(string), typeof(char), typeof(char) };
            var typesDatetime = new[] { typeof(DateTime) };
            var typesByteArray = new[] { typeof(byte[]) };

            // string and char count as nullable, so their columns allow NULL, while a plain byte[]
            // property is not listed here and gets a NOT NULL column.
            NullableTypes =
                typesString.Concat(typesNullableBool)
                           .Concat(typesNullableByteArray)
                           .Concat(typesNullableDatetime)
                           .Concat(typesNullableNumeric)
                           .ToArray();

            SupportedTypes =
                typesBool.Concat(typesNullableBool)
                         .Concat(typesNumeric)
                         .Concat(typesNullableNumeric)
                         .Concat(typesString)
                         .Concat(typesDatetime)
                         .Concat(typesNullableDatetime)
                         .Concat(typesByteArray)
                         .Concat(typesNullableByteArray)
                         .ToArray();
        }

        public static string CreateTemporarySqlTable<T>(IDatabaseConnection databaseConnection,
                                                        IEnumerable<T> data)
        {
            // Defaults to naming columns from ColumnAttribute where one is present.
            return CreateTemporarySqlTable(databaseConnection, data, true);
        }

        public static string CreateTemporarySqlTable<T>(IDatabaseConnection databaseConnection,
                                                        IEnumerable<T> data,
                                                        bool considerColumnAttributeForColumnNames)
        {
            return CreateTemporarySqlTable(databaseConnection, data, considerColumnAttributeForColumnNames, (Expression<Func<T, object>>)null);
        }

        public static string CreateTemporarySqlTable<T>(IDatabaseConnection databaseConnection,
                                                        IEnumerable<T> data,
                                                        bool considerColumnAttributeForColumnNames,
                                                        Expression<Func<T, object>> primaryKeyExpression)
        {
            // A GUID in its default format has 36 characters, 32 of them hex digits once the four
            // hyphens are removed, so the name is # plus 32 characters, 33 in all.
            var tempTableName = "#" + Guid.NewGuid()
                                         .ToString()
                                         .Replace("-", string.Empty);

            return CreateTemporarySqlTable(databaseConnection,
                                           data,
                                           considerColumnAttributeForColumnNames,
                                           tempTableName,
                                           primaryKeyExpression);
        }

        public static string CreateTemporarySqlTable<T>(IDatabaseConnection databaseConnection,
                                                        IEnumerable<T> data,
                                                        bool considerColumnAttributeForColumnNames,
                                                        string tempTableName)
        {
            return CreateTemporarySqlTable(databaseConnection,
                                           data,
                                           considerColumnAttributeForColumnNames,
                                           tempTableName,
                                           null);
        }

        public static string CreateTemporarySqlTable<T>(IDatabaseConnection databaseConnection,
                                                        IEnumerable<T> data,
                                                        bool considerColumnAttributeForColumnNames,
                                                        string tempTableName,
                                                        Expression<Func<T, object>> primaryKeyExpression)
        {
            // The name is checked first, so a bad name throws before the data is read or the
            // connection is touched; then the DataTable is built, the CREATE TABLE script is
            // derived from its columns, and the table is created and filled.
            tempTableName = AutoCompleteTempTableName<T>(tempTableName);
            var (dataTable, primaryKeyColumn) = CreateTempDataTable(databaseConnection,
                                                                    data,
                                                                    considerColumnAttributeForColumnNames,
                                                                    primaryKeyExpression);

            var scriptLines = CreateScriptLines(dataTable, primaryKeyColumn);

            var tempTableCreateSkript = CreateTempTableScript<T>(tempTableName, scriptLines);

            InsertCreatedData<T>(databaseConnection, tempTableName, tempTableCreateSkript, dataTable);

            return tempTableName;
        }

        public static Task<string> CreateTemporarySqlTableAsync<T>(IDatabaseConnection databaseConnection,
                                                                   IEnumerable<T> data)
        {
            return CreateTemporarySqlTableAsync(databaseConnection, data, true);
        }

        public static Task<string> CreateTemporarySqlTableAsync<T>(IDatabaseConnection databaseConnection,
                                                                   IEnumerable<T> data,
                                                                   bool considerColumnAttributeForColumnNames)
        {
            return CreateTemporarySqlTableAsync(databaseConnection,
                                                data,
                                                considerColumnAttributeForColumnNames,
                                                (Expression<Func<T, object>>)null);
        }

        public static async Task<string> CreateTemporarySqlTableAsync<T>(IDatabaseConnection databaseConnection,
                                                                         IEnumerable<T> data,
                                                                         bool considerColumnAttributeForColumnNames,
                                                                         Expression<Func<T, object>>
                                                                             primaryKeyExpression)
        {
            var tempTableName = "#" + Guid.NewGuid()
                                         .ToString()
                                         .Replace("-", string.Empty);

            return await CreateTemporarySqlTableAsync(databaseConnection,
                                                      data,
                                                      considerColumnAttributeForColumnNames,
                                                      tempTableName,
                                                      primaryKeyExpression);
        }

        public static Task<string> CreateTemporarySqlTableAsync<T>(IDatabaseConnection databaseConnection,
                                                                   IEnumerable<T> data,
                                                                   bool considerColumnAttributeForColumnNames,
                                                                   string tempTableName)
        {
            return CreateTemporarySqlTableAsync(databaseConnection,
                                                data,
                                                considerColumnAttributeForColumnNames,
                                                tempTableName,
                                                null);
        }

        public static async Task<string> CreateTemporarySqlTableAsync<T>(IDatabaseConnection databaseConnection,
                                                                         IEnumerable<T> data,
                                                                         bool considerColumnAttributeForColumnNames,
                                                                         string tempTableName,
                                                                         Expression<Func<T, object>>
                                                                             primaryKeyExpression)
        {
            // Same order as the synchronous version; building the DataTable and opening the
            // connection still run synchronously, and only the CREATE statement and the bulk copy
            // are awaited.
            tempTableName = AutoCompleteTempTableName<T>(tempTableName);
            var (dataTable, primaryKeyColumn) = CreateTempDataTable(databaseConnection,
                                                                    data,
                                                                    considerColumnAttributeForColumnNames,
                                                                    primaryKeyExpression);

            var scriptLines = CreateScriptLines(dataTable, primaryKeyColumn);

            var tempTableCreateSkript = CreateTempTableScript<T>(tempTableName, scriptLines);

            await InsertCreatedDataAsync<T>(databaseConnection, tempTableName, tempTableCreateSkript, dataTable);

            return tempTableName;
        }

        private static List<string> CreateScriptLines(DataTable dataTable,
                                                      DataColumn primaryKeyColumn)
        {
            // One entry per DataTable column in column order, each shaped like [Name] type NULL or
            // NOT NULL, followed by PRIMARY KEY for the key column.
            var lines = new List<string>();

            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                // Column names are written in brackets. They must match the DataTable names
                // exactly, because bulk copy maps columns by name.
                lines.Add(
                    QuoteTableName(dataColumn.ColumnName) + " "
                                          + GetColumnSqlType(dataColumn.DataType) + " "
                                          + GetColumnNullable(dataColumn) + " "
                                          + GetPrimaryKey(dataColumn, primaryKeyColumn));
            }

            return lines;
        }

        private static string AutoCompleteTempTableName<T>(string tempTableName)
        {
            // Names without the local temp-table prefix get one, e.g. Orders becomes #Orders; a
            // null name throws here.
            if (!tempTableName.StartsWith("#"))
            {
                tempTableName = tempTableName.Insert(0, "#");
            }

            // SQL Server limits temporary table names to 116 characters, and the count includes
            // the added #.
            const int tempTableMaximumLength = 116;

            if (tempTableName.Length > tempTableMaximumLength)
            {
                throw new ArgumentException("Name should not exceed 116 characters for temp tables");
            }

            return tempTableName;
        }

        private static string QuoteTableName(string tableName)
        {
            // Doubling ] keeps it literal inside brackets: a]b becomes [a]]b], and null becomes
            // [].
            return "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
        }

        private static string CreateTempTableScript<T>(string tempTableName,
                                                       List<string> lines)
        {
            var columns = string.Join(", ", lines);
            string statement;
            // The bracketed form, e.g. [#Orders], appears only in this statement, which is also
            // written to the trace listeners; the bulk copy addresses the table by its unbracketed
            // name.
            statement = "CREATE TABLE " + QuoteTableName(tempTableName) + " ( " + columns + " );";
            Trace.Write(statement);
            return statement;
        }

        private static (DataTable, DataColumn) CreateTempDataTable<T>(IDatabaseConnection databaseConnection,
                                                      IEnumerable<T> data,
                                                      bool considerColumnAttributeForColumnNames,
                                                      Expression<Func<T, object>> primaryKeyExpression)
        {
            // Enumerates data once and holds every row in memory before anything reaches the
            // server.
            var dataTable = data.ToDataTable(considerColumnAttributeForColumnNames);

            // Thrown when T has no property of a supported type; empty data with at least one
            // column still produces a created, empty table.
            if (dataTable.Columns.Count == 0)
            {
                throw new ArgumentException($"Cannot create temp table from object {typeof(T)}");
            }

            // Opened here if closed; nothing in this class closes it again, which keeps the
            // session that owns the temp table alive.
            if (!databaseConnection.IsConnectionOpen())
            {
                databaseConnection.Open();
            }
            
            DataColumn primaryKeyColumn = null;
            // Only a simple member access like x => x.Id sets a key. A boxed value-type member
            // arrives wrapped in a conversion, which is unwrapped to reach the member access.
            var keyBody = primaryKeyExpression?.Body is UnaryExpression unary ? unary.Operand : primaryKeyExpression?.Body;
            if (primaryKeyExpression != null && keyBody is MemberExpression body)
            {
                var propertyName = body.Member.Name;

                var propertyColumn = TypeDescriptor.GetProperties(typeof(T))
                                                   .Find(propertyName, true);

                // Uses the same naming rule as ToDataTable, after a case-insensitive property
                // lookup on T, so the key names an actual DataTable column.
                var primaryKeyColumnName = SelectColumnName(propertyColumn, considerColumnAttributeForColumnNames);

                // If the key property produced no column, for example because its type is
                // unsupported, the indexer returns null and no PRIMARY KEY is written.
                primaryKeyColumn = dataTable.Columns[primaryKeyColumnName];
            }

            return (dataTable, primaryKeyColumn);
        }

        /// <summary>
        /// Must run on the session that created the table, since a local temp table is visible only
        /// there.
        /// </summary>
        public static void DropTemporarySqlTable(IDbConnection databaseConnection,
                                                 string tempTableName)
        {
            var quotedTableName = QuoteTableName(tempTableName);
            // OBJECT_ID looks the name up in tempdb, e.g. #t gives OBJECT_ID(N'tempdb..[#t]'),
            // with quotes doubled for the string literal. Unlike creation, no # is added here, so
            // pass the exact name CreateTemporarySqlTable returned.
            var dropTempTableStatement = $"IF OBJECT_ID(N'tempdb..{quotedTableName.Replace("'", "''")}') IS NOT NULL" +
                                         "\r\nBEGIN" +
                                         $"\r\n    DROP TABLE {quotedTableName};" +
                                         "\r\nEND";

            databaseConnection.ExecuteNonQuery(dropTempTableStatement);
        }

        private static string GetPrimaryKey(DataColumn currentColumn,
                                            DataColumn primaryKeyColumn)
        {
            // Compared by reference, so only the exact DataColumn picked in CreateTempDataTable
            // gets the clause.
            if (primaryKeyColumn != null)
            {
                if (currentColumn != primaryKeyColumn)
                {
                    return string.Empty;
                }

                return "PRIMARY KEY";
            }

            return string.Empty;
        }

        /// <summary>
        /// Converts a sequence into a datatable
        /// </summary>
        /// <typeparam name="T">Type of sequence</typeparam>
        /// <param name="data">IEnumerable</param>
        /// <returns>returns converted datatable</returns>
        public static DataTable ToDataTable<T>(this IEnumerable<T> data,
                                               bool considerColumnAttributeForColumnNames)
        {
            // Columns follow the order of TypeDescriptor.GetProperties and are added for supported
            // types only; other properties are ignored.
            var dataTable = new DataTable();

            var propertyDescriptorCollection =
                TypeDescriptor.GetProperties(typeof(T));

            var columnsToModelProperties = new Dictionary<string, PropertyDescriptor>();

            // Add columns data table
            foreach (PropertyDescriptor propDescriptor in propertyDescriptorCollection)
            {
                // Nullable<T> is unwrapped because DataColumn does not accept Nullable types, so
                // int? gives an Int32 column.
                var propertyType = Nullable.GetUnderlyingType(propDescriptor.PropertyType) ??
                                   propDescriptor.PropertyType;
                if (IsSupported(propertyType))
                {
                    // Pick up a name for the column
                    var columnName = SelectColumnName(propDescriptor, considerColumnAttributeForColumnNames);

                    // Two properties resolving to the same column name, e.g. through equal
                    // ColumnAttribute names, make this Add throw ArgumentException.
                    columnsToModelProperties.Add(columnName, propDescriptor);

                    // Nullability comes from the declared type: int? and string allow DBNull,
                    // while int does not.
                    var dataColumn = new DataColumn(columnName)
                    {
                        AllowDBNull = IsNullableType(propDescriptor.PropertyType),
                        DataType = (propertyType != null) ? propertyType : propDescriptor.PropertyType
                    };

                    dataTable.Columns.Add(dataColumn);
                }
            }


            // Add property/field values to the content of the table
            foreach (var item in data)
            {
                var row = dataTable.NewRow();
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    // The column name maps back to the property that produced it, and a null
                    // property value is stored as DBNull.Value.
                    var propDescriptor = columnsToModelProperties[dataColumn.ColumnName];

                    row[dataColumn] =
                        propertyDescriptorCollection[propDescriptor.Name]
                            .GetValue(item) ??
                        DBNull.Value;
                }

                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        public static string SelectColumnName(PropertyDescriptor property,
                                              bool considerColumnAttributeForColumnNames)
        {
            // Consider source model property (ColumnName) attribute as primary source for naming. 
            if (!considerColumnAttributeForColumnNames)
            {
                // With the flag off the property name is always used, e.g. Id.
                return property.Name;
            }

            var columnAttribute = property.Attributes.OfType<ColumnAttribute>()
                                         .FirstOrDefault();

            var columnNameByAttribute = columnAttribute?.Name;

            // [Column("order_id")] on Id gives order_id; no attribute, or one without a name,
            // falls back to Id.
            return columnNameByAttribute ?? property.Name;
        }

        private static bool IsSupported(Type propertyType)
        {
            // Enums pass whatever their underlying type is.
            return propertyType.IsEnum || SupportedTypes.Contains(propertyType);
        }

        // Determine if specified type is a nullable type
        private static bool IsNullableType(Type propertyType)
        {
            // Either listed above, or any Nullable<T>, which also covers nullable enums.
            return NullableTypes.Contains(propertyType) || Nullable.GetUnderlyingType(propertyType) != null;
        }

        private static void InsertCreatedData<T>(IDatabaseConnection dbSession,
                                                 string tempTableName,
                                                 string tempTableCreateSkript,
                                                 DataTable dataTable)
        {
            // Opened again if it was closed after CreateTempDataTable; the CREATE statement runs
            // first so the bulk copy has a target table.
            if (!dbSession.IsConnectionOpen())
            {
                dbSession.Open();
            }

            dbSession.ExecuteNonQuery(tempTableCreateSkript);

            // The copy object is disposed once written, while the connection stays open for
            // queries against the temp table.
            using (var bulkInsert = CreateSqlBulkCopy(dbSession, dataTable, tempTableName))
            {
                bulkInsert.WriteToServer(dataTable);
            }
        }

        private static async Task InsertCreatedDataAsync<T>(IDatabaseConnection dbSession,
                                                            string tempTableName,
                                                            string tempTableCreateSkript,
                                                            DataTable dataTable)
        {
            if (!dbSession.IsConnectionOpen())
            {
                dbSession.Open();
            }

            // ConfigureAwait(false) lets the continuation run without the captured synchronization
            // context.
            await dbSession.ExecuteNonQueryAsync(tempTableCreateSkript)
                           .ConfigureAwait(false);

            using (var bulkInsert = CreateSqlBulkCopy(dbSession, dataTable, tempTableName))
            {
                await bulkInsert.WriteToServerAsync(dataTable)
                                .ConfigureAwait(false);
            }
        }

        private static SqlBulkCopy CreateSqlBulkCopy(IDatabaseConnection connection,
                                                     DataTable data,
                                                     string destinationTableName)
        {
            // Both casts need the SQL Server client types; a null current transaction stays null
            // and the copy runs outside one. When the connection has an open transaction,
            // SqlBulkCopy has to be given it.
            var transaction = (SqlTransaction)connection.GetCurrentTransaction();

            // A timeout of 0 means no time limit, so large loads are not cut off.
            var bulkCopy = new SqlBulkCopy((SqlConnection)connection.SqlConnection, SqlBulkCopyOptions.Default, transaction)
            {
                BulkCopyTimeout = 0
            };

            // Map columns
            foreach (DataColumn column in data.Columns)
            {
                // Mapping by name means the source and target column order need not match.
                bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
            }

            // The unbracketed name, e.g. #Orders, as returned by AutoCompleteTempTableName.
            bulkCopy.DestinationTableName = destinationTableName;

            return bulkCopy;
        }

        private static string GetColumnSqlType(Type columnDataType)
        {
            // The CLR-to-SqlDbType mapping comes from the Conversion class; the SqlDbType member
            // name becomes the SQL type, e.g. SqlDbType.Int gives Int.
            SqlDbType sqlDbType = Conversion.Conversion.SqlDbTypeConvert.FromType(columnDataType);

            switch (sqlDbType)
            {
                // Decimal(28, 14) keeps 14 digits after the point and leaves 14 before it, so
                // values of 10^14 or more do not fit.
                case SqlDbType.Decimal:

                    return Enum.GetName(typeof(SqlDbType), sqlDbType) +
                           "(28, 14)";

                // Variable-length types get (max), e.g. NVarChar(max), so no length has to be
                // derived from the data.
                case SqlDbType.NVarChar:
                case SqlDbType.VarChar:
                case SqlDbType.VarBinary:
                    return Enum.GetName(typeof(SqlDbType), sqlDbType) +
                           "(max)";

                default:
                    return Enum.GetName(typeof(SqlDbType), sqlDbType);
            }
        }

        private static string GetColumnNullable(DataColumn column)
        {
            // Follows the AllowDBNull value set in ToDataTable.
            if (!column.AllowDBNull)
            {
                return "NOT NULL";
            }

            return "NULL";
        }
    }
}
