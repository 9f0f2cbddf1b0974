using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CYLATRO.Database.Mapping;

namespace CYLATRO.Database.Relations
{
	/// <summary>
	/// Erzeugt DbCommands für select-Statements der FindAll-Methode
	/// </summary>
	internal sealed class DbFindAllCommandFactory
	{
		#region Fields

		/// <summary>
		/// Speichert die SQL-Conditions
		/// </summary>
		private readonly List<string> _conditions = new List<string>();

		/// <summary>
		/// Speichert die Parameter
		/// </summary>
		private readonly List<IDbValue> _parameters = new List<IDbValue>();
		#endregion

		/// <summary>
		/// Erzeugt eine neue Instanz des Commands
		/// </summary>
		/// <param name="type">Typ des Objektes, für das ein Command erzeugt werden soll</param>
		public DbFindAllCommandFactory(Type type)
			: this(TypeMappingLocator.Instance.GetFor(type))
		{
		}

		/// <summary>
		/// Erzeugt eine neue Instanz des Commands
		/// </summary>
		/// <param name="typeMapping">TypeMapping-Objekt des Typs des Objektes, für das ein Command erzeugt werden soll</param>
		public DbFindAllCommandFactory(ITypeMapping typeMapping)
		{
			TypeMapping = typeMapping;
		}

		/// <summary>
		/// Erzeugt eine FindAll-Factory für den angegebenen Typ
		/// </summary>
		/// <typeparam name="T">Typ der Factory</typeparam>
		/// <returns>FindAll-Command-Factory</returns>
		public static DbFindAllCommandFactory Create<T>()
		{
			return new DbFindAllCommandFactory(typeof(T));
		}

		/// <summary>
		/// Fügt die Where-Bedingungen und Parameter ein
		/// </summary>
		/// <param name="condition">Where-Condition</param>
		/// <param name="parameters">Parameter-Objekt</param>
		public void AppendWhere(string condition, object parameters)
		{
			if (!string.IsNullOrEmpty(condition))
				_conditions.Add(condition);

			if (parameters != null)
				_parameters.AddRange(DbCommandHelpers.ParseParameters(parameters));
		}


		/// <summary>
		/// Erzeugt einen DbCommand für die Datenbankabfrage
		/// </summary>
		/// <param name="connection">Verwendete Connection</param>
		/// <returns>Erzeugter DbCommand</returns>
		public IDbCommand ToCommand(IDbConnection connection)
		{
			return GetSqlBuilder().ToCommand(connection);
		}

		internal IQueryCommandBuilder GetSqlBuilder()
		{
			// A fixed query takes precedence. Conditions, parameters and joins are then ignored.
			if (!string.IsNullOrEmpty(TypeMapping.FixedFindAllQuery))
				return new FixedQueryCommandBuilder(TypeMapping.FixedFindAllQuery);

			// Without a table name no FROM clause can be built, so an exception is thrown.
			if (string.IsNullOrEmpty(TypeMapping.Table))
				throw new Exception("Missing table attribute on type " + TypeMapping.Type.FullName);

			var sqlBuilder = new TypeQueryCommandBuilder()
				.From(TypeMapping.EscapedSchemaWithDatabase, TypeMapping.Table, TypeMapping.Table)
				.Where(_conditions, _parameters);

			var joinBuffer = new StringBuilder();
			foreach (var relations in TypeMapping.RelationMappings.Where(m => m.Relation is OneToOneRelationInfo))
			{
				// A nested relation joins to its parent relation's alias. A top-level relation
				// joins to the source table.
				var sourceLastName = relations.ParentRelation?.Relation?.FullName ?? sqlBuilder.SourceName;

				var childTable = TypeMappingLocator.Instance.GetFor(relations.Relation.ChildType).QualifiedTableName;
				var lastName = relations.Relation.FullName;

				joinBuffer.Clear();
				joinBuffer.AppendJoinCondition(relations.Relation, childTable, lastName, sourceLastName);

				// A required relation becomes an inner join, which drops rows without a match. An
				// optional one becomes a LEFT JOIN.
				sqlBuilder = relations.Relation.IsRequired
					? sqlBuilder.Join(joinBuffer.ToString())
					: sqlBuilder.LeftJoin(joinBuffer.ToString());
			}

			foreach (var column in TypeMapping.ColumnMappings)
			{
				// A column that belongs to a relation is read through that relation's alias. It is
				// output under ColumnName so that the readers can map it.
				var alias = column.ParentRelation?.Relation.FullName ?? sqlBuilder.SourceName;
				var colName = column.Column.LastName;
				var outName = column.Column.ColumnName;

				sqlBuilder.AppendSelect(alias, colName, outName);
			}

			return sqlBuilder;
		}

		/// <summary>
		/// Gibt den Typ des TypeMapping-Objektes zurück
		/// </summary>
		public Type Type => TypeMapping.Type;

		/// <summary>
		/// Gibt das verwendete TypeMapping-Mapping (entspricht der Tabelle bzw. dem View) zurück
		/// </summary>
		public ITypeMapping TypeMapping { get; }
	}
}
