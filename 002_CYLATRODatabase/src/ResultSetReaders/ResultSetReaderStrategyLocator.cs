/*
 * Hands out one of three shared reader strategies, chosen by a MultipleResultSetsOption value.
 * Single rejects any further result set once the first set runs out of rows. First stops at the
 * end of the first set. All continues through every later set. The locator itself is a singleton
 * reached through Instance.
 */
using System;

namespace CYLATRO.Database.ResultSetReaders
{
    public class ResultSetReaderStrategyLocator
    {
        private static readonly ResultSetReaderStrategyLocator _instance = new ResultSetReaderStrategyLocator();
        private ResultSetReaderStrategyLocator() { }
        public static ResultSetReaderStrategyLocator Instance => _instance;
        public IResultSetReaderStrategy SingleResultSet => SingleResultSetReaderStrategy.Instance;
		public IResultSetReaderStrategy FirstResultSet => FirstResultSetReaderStrategy.Instance;
		public IResultSetReaderStrategy MultipleResultSets => MultipleResultSetsReaderStrategy.Instance;

        /// <summary>
        /// Returns the same instances as the three properties above, so callers may compare results
        /// by reference.
        /// </summary>
        public IResultSetReaderStrategy GetFor(MultipleResultSetsOption multipleResultSets)
        {
            switch (multipleResultSets)
            {
                case MultipleResultSetsOption.Single:
                    return SingleResultSet;
				case MultipleResultSetsOption.First:
					return FirstResultSet;
				case MultipleResultSetsOption.All:
                    return MultipleResultSets;
                default:
                    // Any enum value not named above, including an undefined numeric value, is
                    // rejected here.
                    throw new ArgumentOutOfRangeException(nameof(multipleResultSets), multipleResultSets, null);
            }
        }
    }
}
