/*
 * Holds one row of sp_spaceused output, keeping each column as the raw text the procedure returns,
 * and converts such size texts to byte counts.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace CYLATRO.Database.Maintenance
{
    /// <summary>
    /// https://docs.microsoft.com/en-us/sql/relational-databases/system-stored-procedures/sp-spaceused-transact-sql
    /// </summary>
    public class TableSize
    {
        [Column("name")]
        public string Name { get; set; }
        [Column("rows")]
        public string Rows { get; set; }
        [Column("reserved")]
        public string ReservedSize { get; set; }
        [Column("data")]
        public string DataSize { get; set; }
        [Column("index_size")]
        public string IndexSize { get; set; }
        [Column("unused")]
        public string UnusedSize { get; set; }


        /// <summary>
        /// Entries are tried in the order listed, and the number from the first pattern that
        /// matches is multiplied by that unit's byte factor. For example, "1024 KB" gives 1024 *
        /// 1024 = 1048576, and a bare "42" falls through to factor 1. The kb pattern must end the
        /// text, while mb and gb may be followed by more. Text with no digits returns 0, and so
        /// does a number too large for long.
        /// </summary>
        public static long Parse(string size)
        {
            var regExps = new Dictionary<string, long>
            {
                { @"(\d+)\s*kb$", 1024 },
                { @"(\d+)\s*mb", 1048576 },
                { @"(\d+)\s*gb", 1073741824 },
                { @"(\d+)", 1 },
            };
            
            foreach (var regExp in regExps)
            {
                var matches = Regex.Matches(size, regExp.Key, RegexOptions.IgnoreCase);
                if (matches.Count > 0)
                {
                    long.TryParse(matches[0].Groups[1].Value, out var numValue);
                    // Counted in long, so sizes of 2 GB and more stay positive.
                    return numValue * regExp.Value;
                }
            }

            return 0;
        }
    }
}
