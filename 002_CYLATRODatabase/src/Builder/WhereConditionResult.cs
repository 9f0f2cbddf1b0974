/*
 * Holds a where-condition text together with its parameter values; both are set once in the
 * constructor and only read afterwards.
 */
namespace CYLATRO.Database.Builder
{
    internal sealed class WhereConditionResult
    {
        public WhereConditionResult(string condition, IDbValue[] parameters)
        {
            Condition = condition;
            Parameters = parameters;
        }

        public string Condition { get; }

        public IDbValue[] Parameters { get; }
    }
}
