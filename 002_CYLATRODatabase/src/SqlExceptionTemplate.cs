using System;
using System.Data.SqlClient;
using System.Linq;

namespace CYLATRO.Database
{
    /// <summary>
    /// SQLServer exception template class
    /// </summary>
    public class SqlExceptionTemplate
    {
        /// <summary>
        /// Gets an error number that related to a SqlExceptionTemplate class
        /// </summary>
        public int Number { get; }
        /// <summary>
        /// Gets an error message that related to an exception
        /// </summary>
        public string CustomMessage { get; }
        /// <summary>
        /// Gets strings representing text that contained in an exception message
        /// </summary>
        public string[] MatchTexts { get; }

        /// <summary>
        /// Initializes a new instance of the SqlExceptionTemplate class
        /// </summary>
        /// <param name="customMessage">Custom error message</param>
        /// <param name="number">SQLServer exception number</param>
        /// <param name="matchTexts">A collection of texts should be found in the target exception message</param>
        public SqlExceptionTemplate(string customMessage, int number, string[] matchTexts)
        {
            CustomMessage = customMessage;
            Number = number;
            MatchTexts = matchTexts;
        }

        /// <summary>
        /// Checks the errror number and detects if the exception message contains match text
        /// </summary>
        /// <param name="e">An exception which should be compared</param>
        /// <returns></returns>
        public bool MatchesException(SqlException e)
        {
            // The error number alone is enough to match; the texts are a fallback for messages
            // whose number differs but whose wording is known, in German or English.
            return Number == e.Number || MatchTexts.Any(matchText => ContainsTerm(e.Message, matchText));
        }

        internal static bool ContainsTerm(string containingTerm, string lookupTerm)
        {
            // Ordinal-style substring test with invariant culture, case-sensitive; a null lookup
            // term throws.
            return containingTerm.IndexOf(lookupTerm, StringComparison.InvariantCulture) != -1;
        }
    }
}
