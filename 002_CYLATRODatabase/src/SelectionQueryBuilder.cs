/*
 * Fluent, untyped front end to SelectionQueryBuilderBase. Each method forwards to the matching
 * base method and returns the same instance, so calls chain, e.g.
 * From(...).Select(...).Where(...).Take(10), before ToString or ToCommand produces the SQL.
 */
namespace CYLATRO.Database
{
	public sealed class SelectionQueryBuilder : SelectionQueryBuilderBase
	{
		public SelectionQueryBuilder From(string name)
		{
			SetFrom(name);

			return this;
		}

		public SelectionQueryBuilder From(string schema, string name, string alias)
		{
			SetFrom(schema, name, alias);

			return this;
		}

		public SelectionQueryBuilder Select(string table, string column, string alias = null)
		{
			AppendSelect(table, column, alias);

			return this;
		}

		public SelectionQueryBuilder Join(string join)
		{
			AppendJoin(join);

			return this;
		}

		public SelectionQueryBuilder LeftJoin(string join)
		{
			AppendLeftJoin(join);

			return this;
		}

		public SelectionQueryBuilder JoinStatement(string join)
		{
			AppendJoinStatement(join);

			return this;
		}

		/// <summary>
		/// The base strips a leading WHERE keyword from the condition. An empty condition is
		/// ignored together with its parameters.
		/// </summary>
		public SelectionQueryBuilder Where(string whereCondition, object parameters)
		{
			AppendWhere(whereCondition, parameters);

			return this;
		}

		public SelectionQueryBuilder OrderBy(string expression)
		{
			AppendOrderBy(expression);

			return this;
		}

		public SelectionQueryBuilder OrderByDesc(string expression)
		{
			AppendOrderByDesc(expression);

			return this;
		}

		public SelectionQueryBuilder Take(int numberOfRecords)
		{
			SetTake(numberOfRecords);

			return this;
		}
	}
}
