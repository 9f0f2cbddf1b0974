/*
 * Collects the parts of a SELECT statement: source, selected columns, joins, where conditions with
 * their parameters, ordering and an optional row limit. ToString renders these parts as SQL text.
 * Derived builders fill the parts through the protected Set and Append methods. The lists are
 * created on first use, and the Has properties read the backing fields so they do not create them.
 * When the text is rendered, any #FROM# placeholder in it is replaced by the escaped source name.
 * ToCommand wraps the text and the collected parameters in a command of the given connection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CYLATRO.Database.Relations;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database
{
	using System;
	using System.Data;

	/// <summary>
	/// Erstellt SELECT-Statements auf Datenbankebene
	/// </summary>
	public abstract class SelectionQueryBuilderBase
	{
		private List<string> _joins;
		/// <summary>
		/// Zero or less renders a plain SELECT, while a positive value renders SELECT TOP(n). The
		/// value stays set for later renderings of the same builder.
		/// </summary>
		protected int NumberOfResults;
		private List<IDbValue> _parameters;
		private List<OrderByExpression> _orderByExpressions;
		private List<string> _whereConditions;
		private List<ObjectInfo> _selection;

		protected IDbConnection Connection { get; set; }


		/// <summary>
		/// Befüllt das <see cref="Connection"/> Feld mit der gewünschten
		/// <see cref="IDbConnection"/>
		/// </summary>
		/// <param name="connection"></param>
		public void SetConnection(IDbConnection connection)
		{
			Connection = connection;
		}

		/// <summary>
		/// Bestimmt die maximale Anzahl an Ergebnissen. Führt letztendlich
		/// dazu, dass ein "SELECT TOP(...)" generiert wird.
		/// </summary>
		/// <param name="numberOfResults"></param>
		public void SetTake(int numberOfResults)
		{
			NumberOfResults = numberOfResults;
		}

		/// <summary>
		/// This is the unescaped name as chosen by ObjectInfo.Name. It is null until a source has
		/// been set.
		/// </summary>
		public string SourceName => Source.Name;

		protected List<IDbValue> Parameters => _parameters ?? (_parameters = new());

		protected List<string> WhereConditions => _whereConditions ?? (_whereConditions = new());

		protected List<OrderByExpression> OrderByExpressions => _orderByExpressions ?? (_orderByExpressions = new());

		protected List<ObjectInfo> Selection => _selection ?? (_selection = new());
		protected List<string> Joins => _joins ?? (_joins = new());
		private ObjectInfo Source { get; set; }

		protected bool HasConnection => Connection != null;

		protected bool HasWhereConditions => _whereConditions != null && _whereConditions.Any();

		protected bool HasParameters => _parameters != null && _parameters.Any();

		protected bool HasSelection => _selection != null && _selection.Any();

		protected bool HasOrderByExpressions => _orderByExpressions != null && _orderByExpressions.Any();

		/// <summary>
		/// Source is a struct, so before any SetFrom it holds default values and its Name is null,
		/// which makes this false.
		/// </summary>
		protected bool HasFrom => !string.IsNullOrEmpty(Source.Name);

		/// <summary>
		/// Hinzufügen eines ORDERBY-Element zur Abfrage.
		/// </summary>
		/// <param name="expression">Ausdruck, zwecks dem sortiert wird. Kann ein SQL-Expression sein.</param>
		public void AppendOrderBy(string expression)
		{
			OrderByExpressions.Add(new OrderByExpression(expression, OrderByDirection.Ascending));
		}

		public void AppendOrderByDesc(string expression)
		{
			OrderByExpressions.Add(new OrderByExpression(expression, OrderByDirection.Descending));
		}

		public override string ToString()
		{
			var stringBuilder = new System.Text.StringBuilder();

			// Example: Take(5) with one selected column and no other parts yields "SELECT TOP(5)",
			// the tab-indented column declaration, "FROM", the tab-indented source, and ";" after
			// trimming.
			if(NumberOfResults > 0)
			{
				stringBuilder.Append("SELECT TOP(");
				stringBuilder.Append(NumberOfResults);
				stringBuilder.AppendLine(") ");
			}
			else
			{
				stringBuilder.AppendLine("SELECT");
			}

			// Columns are written comma-separated, one per line. With an empty selection, FROM
			// follows the SELECT keyword directly.
			for(var i = 0; i < Selection.Count; i++)
			{
				if(i > 0)
				{
					stringBuilder.AppendLine(",");
				}

				stringBuilder.Append("\t");
				Selection[i].AppendDeclarationTo(stringBuilder);
			}

			stringBuilder.AppendLine();
			stringBuilder.AppendLine("FROM");
			stringBuilder.Append("\t");
			Source.AppendDeclarationTo(stringBuilder);
			stringBuilder.AppendLine();

			foreach(var joinStatement in Joins)
			{
				stringBuilder.AppendLine(joinStatement);
			}

			// Each condition is wrapped in parentheses and joined with AND. For example, "a = 1"
			// and "b = 2 OR c = 3" become (a = 1) AND (b = 2 OR c = 3), which keeps the OR local.
			if(_whereConditions != null && _whereConditions.Any())
			{
				stringBuilder.AppendLine("WHERE");
				for(int i = 0; i < _whereConditions.Count; i++)
				{
					if(i > 0)
						stringBuilder.Append(" AND ");

					stringBuilder.Append("(");
					stringBuilder.Append(_whereConditions[i]);
					stringBuilder.Append(")");
				}

				stringBuilder.AppendLine();
			}

			if(_orderByExpressions != null && _orderByExpressions.Any())
			{
				stringBuilder.AppendLine("ORDER BY");
				for(int i = 0; i < _orderByExpressions.Count; i++)
				{
					if(i > 0)
					{
						stringBuilder.Append(", ");
					}

					stringBuilder.Append(_orderByExpressions[i].FieldName);
					// Every expression gets an explicit direction, e.g. "Name ASC, Date DESC".
					stringBuilder.Append(_orderByExpressions[i].Direction == OrderByDirection.Descending ? " DESC" : " ASC");
				}

				stringBuilder.AppendLine();
			}

			// Placeholders such as #FROM#.[Id], written by the typed builder for root columns, are
			// replaced here by the escaped name of the source (its alias, table or single name).
			var sourceSb = new StringBuilder();
			Source.AppendNameTo(sourceSb);
			stringBuilder.Replace("#FROM#", sourceSb.ToString());

			// Trimming removes the trailing line break before the statement terminator is
			// appended.
			return stringBuilder.ToString().Trim() + ";";
		}

		protected string GetSourceName()
		{
			var sb = new StringBuilder();
			Source.AppendNameTo(sb);
			return sb.ToString();
		}

		public IDbCommand ToCommand(IDbConnection connection)
		{
			var command = connection.CreateCommand();
			command.CommandText = ToString();
			// Parameters are attached only when a where call has created the list.
			if(_parameters != null)
			{
				command.AddParameter(_parameters);
			}

			return command;
		}

		protected void SetFrom(string name)
		{
			Source = new ObjectInfo(name);
		}

		protected void SetFrom(string schema, string name)
		{
			Source = new ObjectInfo(schema, name);
		}

		protected void SetFrom(string schema, string name, string alias)
		{
			Source = new ObjectInfo(schema, name, alias);
		}

		protected void AppendSelect(string table, string column, string alias = null)
		{
			Selection.Add(new ObjectInfo(table, column, alias));
		}

		protected void AppendJoin(string join)
		{
			if(!string.IsNullOrEmpty(join))
				Joins.Add($"JOIN {join}");
		}

		protected void AppendLeftJoin(string join)
		{
			if(!string.IsNullOrEmpty(join))
				Joins.Add($"LEFT JOIN {join}");
		}

		protected void AppendJoinStatement(string join)
		{
			if(!string.IsNullOrEmpty(join))
				Joins.Add(join);
		}

		protected void AppendWhere(string whereCondition, object parameters)
		{
			if(string.IsNullOrEmpty(whereCondition))
				return;

			// A condition that starts with WHERE, in any letter case, loses those five letters and
			// the surrounding whitespace. For example, "where Id = @id" is stored as "Id = @id".
			WhereConditions.Add((whereCondition.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) == 0 ? whereCondition.Substring(5) : whereCondition).Trim());
			if(parameters != null)
			{
				// ParseParameters turns the parameters object into values, which are collected
				// here for ToCommand.
				Parameters.AddRange(parameters.ParseParameters());
			}
		}

		protected void AppendWhere(IEnumerable<string> whereConditions, object parameters)
		{
			if(whereConditions == null)
				return;

			// Each element gets the same normalisation as in the single-condition overload. The
			// parameters are added once for the whole set.
			WhereConditions.AddRange(whereConditions.Select(whereCondition => (whereCondition.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase) == 0 ? whereCondition.Substring(5) : whereCondition).Trim()));

			if(parameters != null)
			{
				Parameters.AddRange(parameters.ParseParameters());
			}
		}

		/// <summary>
		/// Names a database object of up to two parts plus an optional alias. It is used for the
		/// FROM source and for selected columns as (table, column, alias).
		/// </summary>
		public struct ObjectInfo
		{
			/// <summary>
			/// Erstellt eine neue Instanz des Struktur <see cref="ObjectInfo"/>.
			/// </summary>
			/// <param name="firstPart">Erster Teil des Namens</param>
			/// <param name="secondPart">Zweiter Teil des Namens (Bsp. Tabellenname).</param>
			/// <param name="alias">Alias</param>
			public ObjectInfo(string firstPart, string secondPart, string alias)
			{
				FirstPart = firstPart;
				SecondPart = secondPart;
				Alias = alias;
			}

			/// <summary>
			/// Erstellt eine neue Instanz des Struktur <see cref="ObjectInfo"/>.
			/// </summary>
			/// <param name="firstPart">Erster Teil des Namens</param>
			/// <param name="secondPart">Zweiter Teil des Namens (Bsp. Tabellenname).</param>
			public ObjectInfo(string firstPart, string secondPart)
			{
				FirstPart = firstPart;
				SecondPart = secondPart;
				Alias = null;
			}

			/// <summary>
			/// Erstellt eine neue Instanz des Struktur <see cref="ObjectInfo"/>.
			/// </summary>
			/// <param name="name">Name.</param>
			public ObjectInfo(string name)
			{
				FirstPart = name;
				SecondPart = null;
				Alias = null;
			}

			public void AppendDeclarationTo(StringBuilder sb)
			{
				sb.AppendEscaped(FirstPart, SecondPart);
				if(!string.IsNullOrEmpty(Alias))
				{
					sb.Append(" AS ");
					sb.AppendEscaped(Alias);
				}
			}

			public void AppendNameTo(StringBuilder sb)
			{
				sb.AppendEscaped(Name);
			}

			public string FirstPart { get; }

			public string SecondPart { get; }

			public string Alias { get; }

			/// <summary>
			/// The alias wins, then the second part, then the first. So ("dbo", "Orders", "o")
			/// gives "o", ("dbo", "Orders") gives "Orders", and ("Orders") gives "Orders".
			/// </summary>
			public string Name => string.IsNullOrEmpty(Alias) ? (string.IsNullOrEmpty(SecondPart) ? FirstPart : SecondPart) : Alias;
		}

		protected struct OrderByExpression
		{
			public string FieldName { get; }

			public OrderByDirection Direction { get; }

			public OrderByExpression(string fieldName, OrderByDirection direction)
			{
				FieldName = fieldName;
				Direction = direction;
			}
		}

		protected enum OrderByDirection
		{
			Ascending,
			Descending
		}
	}
}
