using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CYLATRO.Database.Converter;
using CYLATRO.Database.Mapping;
using CYLATRO.Shared.Extensions;
using CYLATRO.Shared.Converters;
using cylatroTools.Serialization.Data;

namespace CYLATRO.Database.Relations
{
	/// <summary>
	/// Löscht die n:m-Relationen (1:1 und 1:n) unter Verwendung von anderen Relation-Member-Informationen
	/// Dabei wird mit Kindern auf der n-Seite gestartet
	/// </summary>
	internal class DbDeleteRelationHandler
	{
		#region Properties

		/// <summary>
		/// Gibt die aktuell verwendete Connection zurück
		/// </summary>
		public IDbConnection Connection { get; }

		/// <summary>
		/// Gibt die SQL-Conditions für den CurrentSelectCommand zurück oder legt sie fest
		/// </summary>
		public string Conditions { get; set; }

		/// <summary>
		/// Gibt die Parameter zurück
		/// </summary>
		public IList<IDbValue> Parameters { get; } = new List<IDbValue>();
		#endregion
		#region Fields

		/// <summary>
		/// Maximal zulässige Rekursionstiefe
		/// </summary>
		public const int MaxDepth = 5;

		/// <summary>
		/// Das TypeMapping-Objekt des aktuell zu löschenden Objekts
		/// </summary>
		private TypeMapping _typeMapping;
		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="connection">Zu verwendende Connection für die Datenbankzugriffe</param>
		public DbDeleteRelationHandler(IDbConnection connection)
		{
			Connection = connection;
		}

		/// <summary>
		/// Löscht die Relations-Abhängigkeiten der angegebenen Objekte
		/// </summary>
		/// <typeparam name="T">Typ der Objekte</typeparam>
		/// <param name="items">Objekte, deren Abhängigkeiten gelöscht werden sollen</param>
		public int Delete<T>(IEnumerable<T> items)
		{
			return Delete(typeof(T), items);
		}

		/// <summary>
		/// Löscht die Relations-Abhängigkeiten der angegebenen Objekt
		/// </summary>
		/// <param name="type">Typ der Objekte</param>
		/// <param name="items">Objekte, deren Abhängigkeiten gelöscht werden sollen</param>
		private int Delete(Type type, IEnumerable items )
		{
			_typeMapping = TypeMappingLocator.Instance.GetFor(type);
			var keyColumns = _typeMapping.KeyColumns
				.Where(mapping => mapping.NestingDepth == 0)
				.ToList();

			if (keyColumns.Count == 0)
				throw new InvalidOperationException("Die zu löschenden Entities enthalten keine Property mit Key-Attribute.");

			// The chunk size limits how many key values go into one statement. With 1 key column
			// it is min(250, 500) = 250 items, with 3 key columns it is 500 / 3 = 166 items, and
			// so at most 500 key values per chunk.
			var chunkSize = Math.Min(250, 500 / keyColumns.Count);
			var chunk = new ArrayList(chunkSize);
			var deleted = 0;

			foreach (var item in items)
			{
				// The full chunk is flushed before the current item is added, so an item never
				// belongs to two chunks.
				if (chunk.Count >= chunkSize)
				{
					deleted += DeleteChunk(chunk, keyColumns);
					chunk.Clear();
				}
				chunk.Add(item);
			}
			// The last, partly filled chunk is deleted here. An empty input runs no statement.
			if (chunk.Count > 0)
			{
				deleted += DeleteChunk(chunk, keyColumns);
			}

			return deleted;
		}

		private int DeleteChunk(IList items, IList<ColumnMapping> keyColumns)
		{
			if (items.Count == 0)
				return 0;

			CreateCondition(items, keyColumns);
			// Each chunk starts again at MaxDepth and reuses _typeMapping, which was set in Delete
			// for the root type.
			return DeleteRelations(_typeMapping, string.Empty, MaxDepth);
		}

		/// <summary>
		/// Erzeugt die SQL-Conditions für den CurrentSelectCommand
		/// </summary>
		private void CreateCondition(IList items, IList<ColumnMapping> keyColumns)
		{
			// Conditions and Parameters are cleared and rebuilt for every chunk. All statements of
			// one chunk use the same key filter and the same parameter list.
			Conditions = string.Empty;
			Parameters.Clear();

			// The serializer is chosen from the first item's runtime type. All items of a chunk
			// are read with it, so mixed subtypes would be read as that first type.
			var serializer = DataSerializationHandlerLocator.Instance.GetFor(items[0].GetType(), keyColumns.Select(col => col.Property.Name));
			var keyProperties = new object[keyColumns.Count];
			var valueConverters = keyColumns.Select(keyColumn => ValueConverterLocator.Instance.GetConverter(keyColumn.Column.Converter, keyColumn.Property.PropertyType)).ToArray();

			var sb = new StringBuilder();
			// A composite key becomes (a = x AND b = y) OR (...). A single key becomes col IN (x,
			// y, ...).
			if (keyColumns.Count > 1)
			{
				for (var i = 0; i < items.Count; i++)
				{
					serializer.Serialize(items[i], keyProperties);

					if (i > 0)
						sb.Append(" OR ");

					sb.Append('(');
					for (var k = 0; k < keyColumns.Count; k++)
					{
						var keyColumn = keyColumns[k];
						var converter = valueConverters[k];
						var value = converter.Convert(keyProperties[k]);

						if (k != 0)
							sb.Append(" AND ");

						sb.AppendEscaped(_typeMapping.Table, keyColumn.Column.EscapedColumnName);
						sb.Append(" = ");
						AppendParameter(value, sb, Parameters);
					}
					sb.Append(')');
				}
			}
			else
			{
				var col = keyColumns[0];

				sb.AppendEscaped(_typeMapping.Table, col.Column.EscapedColumnName);
				sb.Append(" IN (");

				for (var i = 0; i < items.Count; i++)
				{
					var item = items[i];
					if (i > 0)
						sb.Append(", ");

					serializer.Serialize(item, keyProperties);
					AppendParameter(valueConverters[0].Convert(keyProperties[0]), sb, Parameters);
				}

				sb.Append(")");
			}
			Conditions = sb.ToString();
		}

		private static void AppendParameter(object value, StringBuilder sb, IList<IDbValue> parameters)
		{
			// A null key value becomes the literal NULL. Inside IN or = it never matches a row, so
			// such items delete nothing.
			if (value == null || value == DBNull.Value)
				sb.Append("NULL");
			else if (value.GetType().IsNumericInteger())
				sb.Append(value);
			else
			{
				// Parameter names follow the list position (@p0, @p1, ...), so they stay unique
				// within one chunk.
				var parameterName = "@p" + parameters.Count;
				sb.Append(parameterName);
				parameters.Add(DbValue.Create(parameterName, value, value.GetType()));
			}
		}

		/// <summary>
		/// Erzeugt die DELETE-Commands zum Löschen der Relation-Abhängigkeiten und führt sie aus
		/// </summary>
		/// <param name="currentTypeMapping">Das Mapping-Objekt für den aktuell zu bearbeitenden Objekt</param>
		/// <param name="additionalJoins">Zusätzliche JOIN-Parameter</param>
		/// <param name="maxDepth">Verbleibende Rekursionstiefe</param>
		private int DeleteRelations(TypeMapping currentTypeMapping, string additionalJoins, int maxDepth)
		{
			var buffer = new StringBuilder();
			var joins = new StringBuilder();

			// 1:n-Relationen im aktuellen Typ-Mapping-Objekt werden gelöscht, wenn sie in die Beziehung eingebunden sind
			foreach (var relation in currentTypeMapping.RelationMappings
				.Where(relation => relation.Relation is OneToManyRelationInfo)
				.OrderByDescending(relation => relation.NestingDepth))
			{
				joins.Clear();
				var factory = new DbFindAllCommandFactory(relation.Relation.ChildType);

				var itrRelation = relation;
				var child = factory.TypeMapping.Table;
				// This walks up the chain of parent relations. Each step joins the current child
				// alias back to its parent, until the root table is reached that Conditions
				// filters on.
				while (itrRelation != null)
				{
					var itrTypeMapping = TypeMappingLocator.Instance.GetFor(itrRelation.Relation.ParentType);
					var itrLastName = itrRelation.ParentRelation?.Relation.FullName ?? itrTypeMapping.Table;
					joins.Append("JOIN ");
					joins.AppendLine(itrRelation.Relation.Columns.BuildJoin(itrTypeMapping.Schema, itrTypeMapping.Table,
						itrLastName, child));
					child = itrLastName;
					itrRelation = itrRelation.ParentRelation;
				}

				// Bei 1:n-Relationen die Commands rekursiv starten
				if (maxDepth > 0)
				{
					DeleteRelations(TypeMappingLocator.Instance.GetFor(relation.Relation.ChildType),
						StringJoin(joins.ToString(), additionalJoins, Environment.NewLine),
						Math.Min(maxDepth - 1, relation.Relation.MaxDepth));
				}
			}

			// 1:1-Relationen im aktuellen Typ-Mapping-Objekt werden gelöscht, wenn sie in die Beziehung eingebunden sind
			foreach (var relation in currentTypeMapping.RelationMappings
				.Where(relation => relation.Relation is OneToOneRelationInfo)
				.OrderByDescending(relation => relation.NestingDepth))
			{
				var factory = new DbFindAllCommandFactory(relation.Relation.ChildType);

				var itrRelation = relation;
				var child = factory.TypeMapping.Table;
				// joins is shared with the 1:n loop and must be cleared before each relation.
				joins.Clear();

				while (itrRelation != null)
				{
					var itrTypeMapping = TypeMappingLocator.Instance.GetFor(itrRelation.Relation.ParentType);
					var itrLastName = itrRelation.ParentRelation?.Relation.FullName ?? itrTypeMapping.Table;
					joins.Append("JOIN ");
					joins.AppendLine(itrRelation.Relation.Columns.BuildJoin(itrTypeMapping.Schema, itrTypeMapping.Table,
						itrLastName, child));
					child = itrLastName;
					itrRelation = itrRelation.ParentRelation;
				}

				var typeMapping = TypeMappingLocator.Instance.GetFor(relation.Relation.ChildType);

				// Die Relation verweist auf einen Datensatz im abhängigen Typ - in Abhängigkeit von der
				// Relation muss der Datensatz gelöscht werden
				buffer.Clear();
				// DELETE names its target table and adds FROM with joins (T-SQL syntax). This
				// deletes only the child rows that join back to the filtered root rows.
				buffer.Append("DELETE ");
				buffer.AppendLine(typeMapping.QualifiedTableName);

				buffer.Append("FROM ");
				buffer.AppendEscaped(typeMapping.QualifiedTableName);
				buffer.AppendLine("");

				if (joins.Length > 0)
					buffer.Append(joins);

				if (!string.IsNullOrEmpty(additionalJoins))
					buffer.Append(additionalJoins);

				if (!string.IsNullOrEmpty(Conditions))
				{
					buffer.AppendLine("WHERE");
					buffer.Append("   ");
					buffer.AppendLine(Conditions);
				}

				// The same Parameters are passed to every statement, because each one embeds the
				// same Conditions text.
				Connection.ExecuteNonQuery(buffer.ToString(), Parameters);
			}

			// Die Abhängigkeiten zum aktuellen Typ wurden bereits vorher gelöscht
			// Löschung des aktuellen Objekt-Datensatzes in Abhängigkeit von den angegebenen WHERE-Bedingungen	
			buffer.Clear();
			// The current table is deleted last, after all of its dependent rows.
			buffer.Append("DELETE ");
			buffer.AppendLine(currentTypeMapping.QualifiedTableName);

			buffer.Append("FROM ");
			buffer.AppendEscaped(currentTypeMapping.QualifiedTableName);
			buffer.AppendLine("");

			if (!string.IsNullOrEmpty(additionalJoins))
				buffer.AppendLine(additionalJoins.Trim());

			if (!string.IsNullOrEmpty(Conditions))
			{
				buffer.AppendLine("WHERE");
				buffer.Append("   ");
				buffer.AppendLine(Conditions);
			}

			return Connection.ExecuteNonQuery(buffer.ToString(), Parameters);
		}

		private static string StringJoin(string first, string second, string glue)
		{
			// The empty parts are left out, so no stray newline separator is added.
			if (string.IsNullOrEmpty(first)) return second;
			if (!string.IsNullOrEmpty(second)) return first + glue + second;
			return first;
		}
	}
}
