/*
 * Builds and runs SELECT queries whose rows map onto T. When none are given, the TypeMapping of T
 * supplies the FROM table, the column list and the joins for one-to-one relations. Lambda
 * conditions and ordering become column references: root columns point to the #FROM# placeholder
 * and related columns to the relation's full name. The Find methods set a row limit, fill the
 * selection, query through the connection's batch and map the rows. Unless WithoutChildren was
 * called, they then load child relations for the same conditions. The limit, connection and
 * selection stay on the instance between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Database.Builder;
using CYLATRO.Database.Mapping;
using CYLATRO.Database.Relations;
using CYLATRO.Database.ResultSetReaders;
using cylatroTools.Linq;

namespace CYLATRO.Database
{
	public sealed class SelectionQueryBuilder<T> : SelectionQueryBuilderBase where T : new()
	{
		private readonly TypeMapping _mapping;
		private readonly WhereConditionTranslator _whereConditionTranslator = new();
		private bool _includeChildRelations = true;
		/// <summary>
		/// By default, properties missing from the result are ignored and a single result set is
		/// read. WithMissingProperties and WithMultipleResultSets change these options.
		/// </summary>
		private DbQueryParameters _queryParameters = new() { MissingPropertiesAction = MissingPropertiesAction.Ignore, MultipleResultSets = MultipleResultSetsOption.Single };

		public SelectionQueryBuilder()
		{
			// The mapping is fetched once per builder and drives all table, column and relation
			// names below.
			_mapping = TypeMappingLocator.Instance.GetFor<T>();
		}

		public SelectionQueryBuilder<T> From(string name)
		{
			SetFrom(name);

			return this;
		}

		public SelectionQueryBuilder<T> From(string schema, string name, string alias)
		{
			SetFrom(schema, name, alias);

			return this;
		}

		public SelectionQueryBuilder<T> Select(string table, string column, string alias = null)
		{
			AppendSelect(table, column, alias);

			return this;
		}

		public SelectionQueryBuilder<T> Join(string join)
		{
			AppendJoin(join);

			return this;
		}

		public SelectionQueryBuilder<T> LeftJoin(string join)
		{
			AppendLeftJoin(join);

			return this;
		}

		public SelectionQueryBuilder<T> JoinStatement(string join)
		{
			AppendJoinStatement(join);

			return this;
		}

		public SelectionQueryBuilder<T> Where(string whereCondition, object parameters)
		{
			AppendWhere(whereCondition, parameters);

			return this;
		}

		public SelectionQueryBuilder<T> OrderBy(string expression)
		{
			AppendOrderBy(expression);

			return this;
		}

		public SelectionQueryBuilder<T> OrderByDesc(string expression)
		{
			AppendOrderByDesc(expression);

			return this;
		}

		public string GetQualifiedColumnName(string propertyName)
		{
			var columnMapping = _mapping.ColumnMappings.GetForProperty(propertyName);
			var stringBuilder = new System.Text.StringBuilder();
			// ColumnName ist der unique Name eines Columns im gesamten Tree. Verwende ihn.
			if(columnMapping.NestingDepth > 1)
			{
				// Nested columns are referenced by ColumnName alone, the same name
				// FillSelectionIfEmpty uses as their select alias. Columns at depth one or less
				// are qualified with the mapped table.
				stringBuilder.AppendEscaped(columnMapping.Column.ColumnName);
			}
			else
			{
				stringBuilder.AppendEscaped(_mapping.Table, columnMapping.Column.ColumnName);
			}

			return stringBuilder.ToString();
		}

		public string GetQualifiedColumnSource(string propertyName)
		{
			var columnMapping = _mapping.ColumnMappings.GetForProperty(propertyName);

			// LastName ist der eindeutige Name innerhalb des aktuellen Units
			var columnCode = columnMapping.Column.LastName;
			// FullName beinhaltet den Pfad innerhalb des Relations-Trees und ist somit die eindeutige Quelle
			var columnSource = columnMapping.ParentRelation?.Relation.FullName;

			// Root columns have no parent relation and come back as #FROM#.[LastName], a
			// placeholder the source name replaces later. Related columns are qualified with the
			// relation's full name, which is also the join alias of the child table.
			if(string.IsNullOrEmpty(columnSource))
				return "#FROM#.[" + columnCode + "]";

			var stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendEscaped(columnSource, columnCode);
			return stringBuilder.ToString();
		}

		public string GetQualifiedColumnName<TResult>(Expression<Func<T, TResult>> property)
		{
			// The lambda body must be a member access such as x => x.Name. Any other body fails
			// the cast with an InvalidCastException.
			return GetQualifiedColumnName(WhereConditionTranslator.GetPropertyName((MemberExpression)property.Body));
		}

		public string GetQualifiedColumnSource<TResult>(Expression<Func<T, TResult>> property)
		{
			return GetQualifiedColumnSource(WhereConditionTranslator.GetPropertyName((MemberExpression)property.Body));
		}

		public string GetEscapedColumnName(string propertyName)
		{
			var columnMapping = _mapping.ColumnMappings.GetForProperty(propertyName);

			return columnMapping.Column.EscapedColumnName;
		}

		public string GetEscapedColumnName<TResult>(Expression<Func<T, TResult>> property)
		{
			return GetEscapedColumnName(WhereConditionTranslator.GetPropertyName((MemberExpression)property.Body));
		}

		public SelectionQueryBuilder<T> Where(Expression<Func<T, bool>> condition)
		{
			// The translator receives GetQualifiedColumnSource to turn each property into a column
			// reference. As a result, conditions may contain #FROM# placeholders that are resolved
			// later.
			var value = _whereConditionTranslator.Execute(condition, typeof(T), GetQualifiedColumnSource);
			AppendWhere(value.Condition, value.Parameters);

			return this;
		}

		public SelectionQueryBuilder<T> OrderBy<TResult>(Expression<Func<T, TResult>> property)
		{
			return OrderBy(GetQualifiedColumnSource(property));
		}

		public SelectionQueryBuilder<T> OrderByDesc<TResult>(Expression<Func<T, TResult>> property)
		{
			return OrderByDesc(GetQualifiedColumnSource(property));
		}

		public SelectionQueryBuilder<T> Take(int numberOfRecords)
		{
			SetTake(numberOfRecords);

			return this;
		}

		public SelectionQueryBuilder<T> WithoutChildren()
		{
			_includeChildRelations = false;
			return this;
		}

		public SelectionQueryBuilder<T> WithMissingProperties(MissingPropertiesAction missingPropertiesAction)
		{
			_queryParameters.MissingPropertiesAction = missingPropertiesAction;
			return this;
		}

		public SelectionQueryBuilder<T> WithMultipleResultSets(MultipleResultSetsOption multipleResultSetsOption)
		{
			_queryParameters.MultipleResultSets = multipleResultSetsOption;
			return this;
		}

		public SelectionQueryBuilder<T> WithConnection(IDbConnection connection)
		{
			SetConnection(connection);
			return this;
		}

		public bool Exists(IDbConnection connection = null)
		{
			// Exists, FindFirst and FindFirstOrDefault limit the query to one row. The limit stays
			// on the builder for later calls.
			SetTake(1);
			return FindAll(connection).Any();
		}

		public Task<bool> ExistsAsync(IDbConnection connection = null, CancellationToken cancellationToken = default)
		{
			// The limit is set synchronously, before the task starts. The static local function
			// takes the builder as an argument instead of capturing it.
			SetTake(1);

			return ExistsAsyncInternal(this, connection, cancellationToken);

			static async Task<bool> ExistsAsyncInternal(SelectionQueryBuilder<T> self, IDbConnection connection = null, CancellationToken cancellationToken = default)
			{
				return (await self.FindAllAsync(connection, cancellationToken).ConfigureAwait(false)).Any();
			}
		}

		public T FindSingle(IDbConnection connection = null)
		{
			// Two rows are enough for Single to tell one match from many. With two rows it throws,
			// with one it returns that row, and with none it throws.
			SetTake(2);
			return FindAll(connection).Single();
		}

		public Task<T> FindSingleAsync(IDbConnection connection = null, CancellationToken cancellationToken = default)
		{
			SetTake(2);

			return FindSingleAsyncInternal(this, connection, cancellationToken);

			static async Task<T> FindSingleAsyncInternal(SelectionQueryBuilder<T> self, IDbConnection connection = null, CancellationToken cancellationToken = default)
			{
				return (await self.FindAllAsync(connection, cancellationToken).ConfigureAwait(false)).Single();
			}
		}

		public T FindSingleOrDefault(IDbConnection connection = null)
		{
			SetTake(2);
			return FindAll(connection).SingleOrDefault();
		}

		public Task<T> FindSingleOrDefaultAsync(IDbConnection connection = null, CancellationToken cancellationToken = default)
		{
			SetTake(2);

			return FindSingleOrDefaultAsyncInternal(this, connection, cancellationToken);

			static async Task<T> FindSingleOrDefaultAsyncInternal(SelectionQueryBuilder<T> self, IDbConnection connection = null, CancellationToken cancellationToken = default)
			{
				return (await self.FindAllAsync(connection, cancellationToken).ConfigureAwait(false)).SingleOrDefault();
			}
		}

		public T FindFirst(IDbConnection connection = null)
		{
			SetTake(1);
			return FindAll(connection).First();
		}

		public Task<T> FindFirstAsync(IDbConnection connection = null, CancellationToken cancellationToken = default)
		{
			SetTake(1);

			return FindFirstAsyncInternal(this, connection, cancellationToken);

			static async Task<T> FindFirstAsyncInternal(SelectionQueryBuilder<T> self, IDbConnection connection = null, CancellationToken cancellationToken = default)
			{
				return (await self.FindAllAsync(connection, cancellationToken).ConfigureAwait(false)).First();
			}
		}

		public T FindFirstOrDefault(IDbConnection connection = null)
		{
			SetTake(1);
			return FindAll(connection).FirstOrDefault();
		}

		public Task<T> FindFirstOrDefaultAsync(IDbConnection connection = null, CancellationToken cancellationToken = default)
		{
			SetTake(1);

			return FindFirstOrDefaultAsyncInternal(this, connection, cancellationToken);

			static async Task<T> FindFirstOrDefaultAsyncInternal(SelectionQueryBuilder<T> self, IDbConnection connection = null, CancellationToken cancellationToken = default)
			{
				return (await self.FindAllAsync(connection, cancellationToken).ConfigureAwait(false)).FirstOrDefault();
			}
		}

		public IList<T> FindAll(IDbConnection connection = null)
		{
			// A passed connection replaces the stored one and is kept for later calls. Without
			// one, the connection set earlier through WithConnection or SetConnection is used.
			if(connection != null)
			{
				SetConnection(connection);
			}

			// This must run before ToCommand, so the FROM source, joins and column list exist in
			// the generated text.
			FillSelectionIfEmpty();
			using var dbNoBatch = Connection.GetBatch();
			List<T> items;
			using(var command = ToCommand(dbNoBatch))
			{
				// Rows are read and mapped with the current options before the command is
				// disposed.
				items = dbNoBatch.Query<T>(command, _queryParameters).AsList();
			}

			// Child relations are loaded with the same conditions as the main query. A single
			// condition is passed as it is, and several are joined with AND in parentheses as
			// ToString does. Any #FROM# still left becomes the unescaped SourceName.
			if(_includeChildRelations)
			{
				var dbFindAllRelationHandler = new DbFindAllRelationHandler();
				if(HasWhereConditions)
				{
					if(WhereConditions.Count == 1)
					{
						dbFindAllRelationHandler.AppendWhere(ReplaceFromInWhereCondition(WhereConditions[0]), Parameters);
					}
					else
					{
						var sb = new System.Text.StringBuilder();
						for(int i = 0; i < WhereConditions.Count; i++)
						{
							if(i > 0)
								sb.Append(" AND ");
							sb.Append("(");
							sb.Append(ReplaceFromInWhereCondition(WhereConditions[i]));
							sb.Append(")");
						}

						dbFindAllRelationHandler.AppendWhere(sb.ToString(), Parameters);
					}
				}

				// The relation handler works on the loaded items through the same batch, before
				// that batch is disposed.
				dbFindAllRelationHandler.FillRelations(dbNoBatch, items);
			}

			return items;
		}

		public T FindLast(IDbConnection connection = null)
		{
			SetTake(1);
			// This differs from FindFirst by returning default when no row exists and by loading
			// relations through FillRelationsForFindLast. Which row comes back depends on the
			// ordering the caller added.
			return FindAllForFindLast(connection).FirstOrDefault();
		}

		public IList<T> FindAllForFindLast(IDbConnection connection = null)
		{
			if(connection != null)
			{
				SetConnection(connection);
			}

			FillSelectionIfEmpty();
			using var dbNoBatch = Connection.GetBatch();
			List<T> items;
			using(var command = ToCommand(dbNoBatch))
			{
				items = dbNoBatch.Query<T>(command, _queryParameters).AsList();
			}

			if(_includeChildRelations)
			{
				var dbFindAllRelationHandler = new DbFindAllRelationHandler();
				if(HasWhereConditions)
				{
					if(WhereConditions.Count == 1)
					{
						dbFindAllRelationHandler.AppendWhere(ReplaceFromInWhereCondition(WhereConditions[0]), Parameters);
					}
					else
					{
						var sb = new System.Text.StringBuilder();
						for(int i = 0; i < WhereConditions.Count; i++)
						{
							if(i > 0)
								sb.Append(" AND ");
							sb.Append("(");
							sb.Append(ReplaceFromInWhereCondition(WhereConditions[i]));
							sb.Append(")");
						}

						dbFindAllRelationHandler.AppendWhere(sb.ToString(), Parameters);
					}
				}

				// This call is the only difference from FindAll.
				dbFindAllRelationHandler.FillRelationsForFindLast(dbNoBatch, items);
			}

			return items;
		}

		public async Task<IList<T>> FindAllAsync(IDbConnection connection = null, CancellationToken cancellationToken = default)
		{
			if(connection != null)
			{
				SetConnection(connection);
			}

			FillSelectionIfEmpty();
			using var dbNoBatch = Connection.GetBatch();
			List<T> items;
			using(var command = ToCommand(dbNoBatch))
			{
				// The query is read asynchronously. The cancellation token goes to the query and
				// to Task.Run below.
				items = (await dbNoBatch.QueryAsync<T>(command, cancellationToken, _queryParameters).ConfigureAwait(false)).AsList();
			}

			if(!_includeChildRelations)
				return items;

			var dbFindAllRelationHandler = new DbFindAllRelationHandler();
			if(HasWhereConditions)
			{
				if(WhereConditions.Count == 1)
				{
					dbFindAllRelationHandler.AppendWhere(ReplaceFromInWhereCondition(WhereConditions[0]), Parameters);
				}
				else
				{
					var sb = new System.Text.StringBuilder();
					for(int i = 0; i < WhereConditions.Count; i++)
					{
						if(i > 0)
							sb.Append(" AND ");
						sb.Append("(");
						sb.Append(ReplaceFromInWhereCondition(WhereConditions[i]));
						sb.Append(")");
					}

					dbFindAllRelationHandler.AppendWhere(sb.ToString(), Parameters);
				}
			}

			// Relation filling is synchronous and runs on the thread pool. Because the batch is
			// declared with using inside this async method, it is disposed only after this awaited
			// task completes.
			return await Task.Run(() =>
			{
				dbFindAllRelationHandler.FillRelations(dbNoBatch, items);
				return items;
			}, cancellationToken).ConfigureAwait(false);
		}

		public string BuildQuery()
		{
			// Produces the SQL the Find methods would send, without executing it. Like them, it
			// fills the source, selection and joins on the builder.
			FillSelectionIfEmpty();
			return ToString();
		}

		private string ReplaceFromInWhereCondition(string condition)
		{
			return condition.Replace("#FROM#", SourceName);
		}

		private void FillSelectionIfEmpty()
		{
			// Without an explicit From, the mapped schema and table become the source. A type
			// without a mapped table name gets an InvalidOperationException.
			if(!HasFrom)
			{
				if(string.IsNullOrWhiteSpace(_mapping.Table))
				{
					throw new InvalidOperationException(
						$"Es kann keine Tabelle für die FROM-Anweisung gefunden werden. Entweder explizit durch Aufruf von `From` setzen oder den Typen `{typeof(T).FullName}` mit dem `TableAttribute` versehen.");
				}

				SetFrom(_mapping.EscapedSchemaWithDatabase, _mapping.Table);
			}

			// Once any selection exists, given through Select or filled by an earlier call, the
			// method returns here. So repeated Find calls do not add the joins again, and
			// placeholders in conditions are not replaced here.
			if(Selection.Any())
				return;

			var sb = new System.Text.StringBuilder();

			foreach(var relation in _mapping.RelationMappings.Where(m => m.Relation is OneToOneRelationInfo))
			{
				// Relations without a parent relation join to the root source. Nested relations
				// join to their parent relation's full name, used as alias, so the joins follow
				// the relation tree.
				var parentSource = relation.ParentRelation?.Relation?.FullName ?? SourceName;

				var childTableName = TypeMappingLocator.Instance.GetFor(relation.Relation.ChildType).QualifiedTableName;
				var childSource = relation.Relation.FullName;

				sb.Clear();
				sb.AppendJoinCondition(relation.Relation, childTableName, childSource, parentSource);
				// Required relations use an inner JOIN. Optional ones use a LEFT JOIN, so parent
				// rows without a child remain in the result.
				if(relation.Relation.IsRequired)
					AppendJoin(sb.ToString());
				else
					AppendLeftJoin(sb.ToString());
			}


			foreach(var columnMapping in _mapping.ColumnMappings)
			{
				var source = columnMapping.ParentRelation?.Relation.FullName ?? SourceName;
				var column = columnMapping.Column.LastName;
				var alias = columnMapping.Column.ColumnName;

				// Each column is read by its LastName from its relation alias, or from the root
				// source, and renamed to its tree-wide ColumnName. For example, a column of
				// relation Order.Customer is read from the alias Order.Customer.
				AppendSelect(source, column, alias);
			}

			var sourceName = GetSourceName();
			// #FROM# in conditions collected so far is replaced by the escaped source name here.
			// Both the rendered query and the relation handler therefore receive the resolved
			// name.
			for(var i = 0; i < WhereConditions.Count; i++)
			{
				WhereConditions[i] = WhereConditions[i].Replace("#FROM#", sourceName);
			}
		}
	}
}
