using System.Data.Common;

namespace CYLATRO.Wawi.ListView.Contracts.Datasource.AdvancedSearch
{
    /// <summary>
    /// One SQL query with its parameters, as a filter step of a search.
    /// </summary>
    public sealed class QueryComponents
    {
        public QueryComponents(string queryString, IEnumerable<DbParameter> queryParameters, bool recompileExecutionPlan)
        {
            QueryString = queryString;
            QueryParameters = queryParameters ?? Enumerable.Empty<DbParameter>();
            RecompileExecutionPlan = recompileExecutionPlan;
        }

        public string QueryString { get; }

        public IEnumerable<DbParameter> QueryParameters { get; }

        /// <summary>
        /// Adds OPTION(RECOMPILE), for queries whose best plan depends on the parameter values.
        /// </summary>
        public bool RecompileExecutionPlan { get; }
    }
}
