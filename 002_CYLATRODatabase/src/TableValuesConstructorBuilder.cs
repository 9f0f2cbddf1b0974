using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using cylatroTools;

namespace CYLATRO.Database
{
    /// <summary>
    /// Generates parameters placeholders.
    /// </summary>
    internal sealed class TableValuesConstructorBuilder
    {
        private readonly List<IDbValue> _parameterizedValues = new List<IDbValue>();
        private readonly StringBuilder _resultBuilder = new StringBuilder();

        /// <summary>
        /// Clears all accumulated state so one builder can produce several batches in turn.
        /// </summary>
        public void Reset()
        {
            _parameterizedValues.Clear();

            _resultBuilder.Clear();

            Rows = 0;
            Fields = 0;
        }

        /// <summary>
        /// Appens single database row.
        /// </summary>
        /// <param name="tableRow">Values</param>
        public void AppendRow(IDbValue[] tableRow)
        {
            // Rows is incremented first, so the sort key of the first row is 1, the second 2, and
            // so on.
            Rows++;
            // With IncludeUniqueIdentifier set, each row gets a leading int column named
            // "_dblSort" plus the row number, e.g. "_dblSort3" with value 3, so parameter names
            // stay unique across rows.
            IEnumerable<IDbValue> dbValues = IncludeUniqueIdentifier
                ? new[] {DbValue.Create<int>("_dblSort" + Rows, Rows)}.Concat(tableRow).ToList()
                : tableRow;


            var currentFields = dbValues.Count();
            Fields += currentFields;

            // Rows are separated by a comma and newline; nothing precedes the first row.
            if (_resultBuilder.Length > 0)
            {
                _resultBuilder.AppendLine(",");
            }

            _resultBuilder.Append("(");

            var isFirstValue = true;
            foreach (var dbValue in dbValues)
            {
                if (!isFirstValue)
                {
                    _resultBuilder.Append(", ");
                }

                isFirstValue = false;

                // InlineValue always returns null here, so every value currently becomes a
                // parameter.
                var inlinedValue = InlineValue(dbValue);

                // INLINE NOT POSSIBLE OR DESIRED

                if (inlinedValue == null)
                {
                    _resultBuilder.Append(dbValue.ParameterName);
                    _parameterizedValues.Add(dbValue);
                }
                else
                {
                    _resultBuilder.Append(inlinedValue);
                }
            }

            _resultBuilder.Append(")");
        }

        /// <summary>
        /// Returns an SQL string
        /// </summary>
        /// <returns>An SQL string</returns>
        public override string ToString()
        {
            return _resultBuilder.ToString();
        }


        /// <summary>
        /// Gets and sets flag that an unique identifier should be included
        /// </summary>
        public bool IncludeUniqueIdentifier { get; set; }

        /// <summary>
        /// Performs shouldExecute logic.
        /// </summary>
        /// <remarks>
        /// Reference: http://www.dapperlib.com/
        ///            https://github.com/StackExchange/dapper-dot-net/blob/186be298c01b97d700e1fcfc2df4744ae55a7413/Dapper/SqlMapper.ITableParser.cs
        /// </remarks>
        /// <returns>True if the statement has to be executed, false otherwise</returns>
        public bool ShouldExecute(OperationMode operationMode = OperationMode.OtherCommand)
        {
            // Insert batches stop at 999 rows; any mode stops above 3000 fields or 2000
            // parameters, keeping under the server's per-command parameter limit. The && binds
            // tighter than ||, so the field and parameter limits apply regardless of mode.
            return operationMode == OperationMode.InsertCommand && Rows >= 999 || Fields > 3000 || _parameterizedValues.Count > 2000;
        }

        private static string InlineValue(IDbValue value)
        {
            return null;
        }

        /// <summary>
        /// Gets number of rows.
        /// </summary>
        public int Rows { get; private set; }
        /// <summary>
        /// Gets number of fields.
        /// </summary>
        public int Fields { get; private set; }

        /// <summary>
        /// Gets parameterized values.
        /// </summary>
        public IEnumerable<IDbValue> ParameterizedValues => _parameterizedValues;

        /// <summary>
        /// An enum for operation modes
        /// </summary>
        public enum OperationMode
        {
            InsertCommand = 1,
            OtherCommand = 0
        }
    }
}
