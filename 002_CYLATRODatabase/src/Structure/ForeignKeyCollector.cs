/*
 * Builds an in-memory list of foreign-key relations from column-level SQL Server extended
 * properties that hold a small XML description. ReadAll queries the catalog views on the given
 * connection and keeps only rows whose property name is LlForeignKey. It passes each row to Parse,
 * which validates the fk element and resolves its target identifier. Parse then appends one
 * forward key, plus one reverse key for each reverse child element. Parse errors are written to
 * Trace and skipped, so one bad property does not stop the rest. Results accumulate in the shared
 * Instance's list across calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace CYLATRO.Database.Structure
{
    public sealed class ForeignKeyCollector
    {
        public static ForeignKeyCollector Instance { get; } = new ForeignKeyCollector();
        /// <summary>
        /// Appended to by every ReadAll call on the shared instance.
        /// </summary>
        private List<ForeignKey> _foreignKeys = new List<ForeignKey>();

        /// <summary>
        /// Row shape for the catalog query; each Column attribute matches one alias in the SELECT.
        /// </summary>
        private sealed class Property
        {
            [System.ComponentModel.DataAnnotations.Schema.Column("Schema")]
            public string Schema { get; set; }
            [System.ComponentModel.DataAnnotations.Schema.Column("Table")]
            public string Table { get; set; }
            [System.ComponentModel.DataAnnotations.Schema.Column("Column")]
            public string Column { get; set; }
            [System.ComponentModel.DataAnnotations.Schema.Column("Name")]
            public string Name { get; set; }
            [System.ComponentModel.DataAnnotations.Schema.Column("Value")]
            public string Value { get; set; }
        }

        private ForeignKeyCollector()
        {
        }

        public void ReadAll(IDatabaseConnection connection)
        {
            // The inner join on column_id = minor_id keeps only properties attached to an actual
            // column, because object-level properties have minor_id 0.
            const string query = @"SELECT 
  sys.schemas.name AS [Schema],
  sys.all_objects.name AS [Table],
  sys.all_columns.name AS [Column],
  sys.extended_properties.name AS [Name], 
  sys.extended_properties.value AS [Value]
FROM sys.extended_properties 
JOIN sys.all_objects ON sys.all_objects.object_id = sys.extended_properties.major_id 
JOIN sys.schemas ON sys.schemas.schema_id = sys.all_objects.schema_id 
JOIN sys.all_columns ON sys.all_columns.object_id = sys.all_objects.object_id AND sys.all_columns.column_id = sys.extended_properties.minor_id
WHERE sys.extended_properties.class IN (1, 6)";

            // Only properties named LlForeignKey, compared case-insensitively, are parsed; the
            // query runs on the connection passed in.
            var props = DbConnectionExtensionsType.Query<Property>(connection, query).Where(prop => string.Equals(prop.Name, "LlForeignKey", StringComparison.OrdinalIgnoreCase)).ToList();

            foreach (var prop in props)
            {
                Parse(prop);
            }
        }

        /// <summary>
        /// Expects XML such as &lt;fk target="Customer.Id"&gt;&lt;reverse
        /// name="Orders"/&gt;&lt;/fk&gt; on column dbo.Order.CustomerId. That yields a forward key
        /// ("", OneToOne, dbo.Order.CustomerId -&gt; dbo.Customer.Id) and a reverse key ("Orders",
        /// OneToMany, dbo.Customer.Id -&gt; dbo.Order.CustomerId).
        /// </summary>
        private void Parse(Property property)
        {
            try
            {
                // The forward key is added before the loop can change style, so it is always
                // OneToOne.
                var style = ForeignKeyStyle.OneToOne;
                var xml = XElement.Parse(property.Value);
                // FK Tag
                if (!string.Equals(xml.Name.LocalName, "fk", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("ForeignKeyParser: Invalid tag - " + xml.Name.LocalName);
                }

                // Target check
                var xTarget = xml.Attribute("target");
                // A missing attribute and an empty value are both rejected.
                if (string.IsNullOrEmpty(xTarget?.Value))
                {
                    throw new Exception("ForeignKeyParser: Missing target attribute");
                }

                ParseIdentifier(xTarget.Value, out var elementSchema, out var elementTable, out var elementColumn);

                // Only the schema falls back to the source column's schema; a one-part target
                // leaves the table empty.
                if (string.IsNullOrEmpty(elementSchema))
                {
                    elementSchema = property.Schema;
                }

                // Forward key
                _foreignKeys.Add(new ForeignKey("", style, property.Schema, property.Table, property.Column, elementSchema, elementTable, elementColumn));

                // Keys appended before a later reverse element fails stay in the list, because the
                // catch below does not remove them.
                foreach (var xReverse in xml.Elements("reverse"))
                {
                    var reverseName = xReverse.Attribute("name")?.Value;
                    if (string.IsNullOrEmpty(reverseName))
                    {
                        throw new Exception("ForeignKeyParser: reverse tag ohne name tag");
                    }

                    // Reset for each reverse element: OneToMany unless style is "1to1", compared
                    // case-insensitively.
                    style = ForeignKeyStyle.OneToMany;
                    var reverseStyle = xReverse.Attribute("style")?.Value;
                    if (string.Equals("1to1", reverseStyle, StringComparison.OrdinalIgnoreCase))
                    {
                        style = ForeignKeyStyle.OneToOne;
                    }

                    _foreignKeys.Add(new ForeignKey(reverseName, style, elementSchema, elementTable, elementColumn, property.Schema, property.Table, property.Column));
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as malformed XML, a null value, a wrong tag or a bad
                // identifier, is only traced; ReadAll moves on to the next property.
                Trace.WriteLine("Error parsing ForeignKey on " + property.Schema + "." + property.Table + "." + property.Column + " " + property.Name + "=" + property.Value);
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Splits on every dot with no quoting support. "s.t.c" gives schema, table and column;
        /// "t.c" gives table and column; "c" gives column only. Unset parts stay empty, and four or
        /// more parts throw.
        /// </summary>
        private static void ParseIdentifier(string identifier, out string schema, out string table, out string column)
        {
            schema = string.Empty;
            table = string.Empty;
            column = string.Empty;

            var parts = identifier.Split('.');
            switch (parts.Length)
            {
                case 1:
                    column = parts[0];
                    break;
                case 2:
                    table = parts[0];
                    column = parts[1];
                    break;
                case 3:
                    schema = parts[0];
                    table = parts[1];
                    column = parts[2];
                    break;
                default:
                    throw new Exception("ForeignKeyParser: Invalid identifier " + identifier);
            }
        }
    }
}
