/*
 * Builds SQL SELECT text and filter-column lists for entity types by reading data-annotation
 * attributes through reflection. GetTableName requires a TableAttribute with schema and name, and
 * GetColumns and GetFilterColumns turn attributed properties into column names. Results live in
 * static concurrent dictionaries keyed by type and alias, so each combination is reflected over
 * once per process and shared by all threads. GetSelectQueryFor builds on GetColumnsToSelect, so
 * its first call fills both caches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;

namespace CYLATRO.Database.QueryTools
{
	public static class QueryBuilder
	{
		/// <summary>
		/// Keyed by type and the alias exactly as passed to GetSelectQueryFor.
		/// </summary>
		private static readonly ConcurrentDictionary<(Type, string), string> Cache = new ConcurrentDictionary<(Type, string), string>();
		private static readonly ConcurrentDictionary<(Type, string), string> ColumnSelectorCache = new ConcurrentDictionary<(Type, string), string>();
		/// <summary>
		/// The cached List itself is returned to every caller, so a change made by one caller is
		/// seen by later calls.
		/// </summary>
		private static readonly ConcurrentDictionary<Type, List<string>> FilterColumnsCache = new ConcurrentDictionary<Type, List<string>>();


		/// <summary>
		/// The cache key is the alias finally used as the column prefix, so calls that differ in
		/// useTableNameAsAlias are cached apart.
		/// </summary>
		public static string GetColumnsToSelect<T>(string tableAlias = "", bool useTableNameAsAlias = true)
		{
			var entityType = typeof(T);

			string tableAliasFinal;
			// With a blank alias and the default flag, columns are prefixed with the table name,
			// e.g. Orders.Id; with the flag off they stay unprefixed and no TableAttribute is
			// needed.
			if (useTableNameAsAlias && string.IsNullOrWhiteSpace(tableAlias))
			{
				tableAliasFinal = GetTableName(entityType).tableName;
			}
			else
			{
				tableAliasFinal = tableAlias;
			}

			if (ColumnSelectorCache.TryGetValue((entityType, tableAliasFinal), out var columnsToSelect))
			{
				return columnsToSelect;
			}

			columnsToSelect = GetColumns(entityType, tableAliasFinal);
			// Concurrent first calls may each build the string; they produce identical text, so
			// the last write only replaces an equal value.
			ColumnSelectorCache.AddOrUpdate((entityType, tableAliasFinal), columnsToSelect, (x, y) => columnsToSelect);

			return columnsToSelect;
		}

		public static string GetSelectQueryFor<T>(string tableAlias = "") 
		{
			var entityType = typeof(T);

			if (Cache.TryGetValue((entityType, tableAlias), out var query))
			{
				return query;
			}

			var (schemaName, tableName) = GetTableName(entityType);
			// Called with the default flag, so an empty alias yields columns prefixed by the bare
			// table name: [Table("Orders", Schema = "dbo")] gives SELECT Orders.Id ... FROM
			// dbo.Orders.
			var columns = GetColumnsToSelect<T>(tableAlias);

			query = $"\r\n" +
				$"SELECT {columns}\r\n" +
				$"FROM {schemaName}.{tableName}";

			if (!string.IsNullOrWhiteSpace(tableAlias))
			{
				query += $" {tableAlias}";
			}

			Cache.AddOrUpdate((entityType, tableAlias), query, (x, y) => query);

			return query;
		}

		private static string GetColumns(Type type, string tableAlias)
		{
			var columns = new List<string>();
			var tableNameWithDot = tableAlias;

			var properties = type.GetProperties();
			
			foreach (var propertyInfo in properties)
			{
				if (!(propertyInfo.GetCustomAttributes(typeof(ColumnAttribute), false)
					.SingleOrDefault() is ColumnAttribute columnAttribute))
				{
					continue;
				}

				if (string.IsNullOrWhiteSpace(columnAttribute.Name))
				{
					throw new NoColumnNameException();
				}

				var tableColumn = string.IsNullOrEmpty(tableNameWithDot) ? $"" : $"{tableNameWithDot}.";

				columns.Add(tableColumn + columnAttribute.Name);
			}

			if (!columns.Any())
			{
				throw new NoColumnAttributeException();
			}

			// Joins with a line break and seven spaces, the width of "SELECT ", so each column
			// lines up under the first.
			return string.Join($",{Environment.NewLine}       ", columns);
		}
		
		/// <summary>
		/// Returns table's columns that is marked with ColumnFilter attribute
		/// </summary>
		/// <typeparam name="T">model type</typeparam>
		public static List<string> GetColumnsOfWhereQueryFor<T>()
	    {
		    Type entityType = typeof(T);

		    if (FilterColumnsCache.TryGetValue(entityType, out var columns))
		    {
			    return columns;
		    }

		    var tableName = GetTableName(entityType).tableName;

		    var filterColumns = GetFilterColumns(entityType, tableName);

		    FilterColumnsCache.AddOrUpdate(entityType, filterColumns, (type1, list) => filterColumns);

		    return filterColumns;
	    }

		private static List<string> GetFilterColumns(Type type, string tableName)
	    {
		    var columns = new List<string>();
		    var properties = type.GetProperties();
		    foreach (var propertyInfo in properties)
		    {
			    if (!(propertyInfo.GetCustomAttributes(typeof(ColumnFilterAttribute),
						    false)
					    .SingleOrDefault() is ColumnFilterAttribute columnFilterAttribute))
			    {
				    continue;
			    }

			    // Always prefixed with the table name, never an alias; a type with no filter
			    // properties yields an empty list, which is cached too.
			    columns.Add(tableName + "." + columnFilterAttribute.Name);
		    }

		    return columns;
	    }

		private static (string schemaName, string tableName) GetTableName(Type entityType)
		{
			// Only an attribute declared on the type itself counts, and the schema is checked
			// before the table name.
			if (!(entityType.GetCustomAttributes(typeof(TableAttribute), false)
				.SingleOrDefault() is TableAttribute tableAttribute))
			{
				throw new NoTableAttributeException();
			}

			if (string.IsNullOrWhiteSpace(tableAttribute.Schema))
			{
				throw new NoSchemaNameException();
			}

			if (string.IsNullOrWhiteSpace(tableAttribute.Name))
			{
				throw new NoTableNameException();
			}

			return (tableAttribute.Schema, tableAttribute.Name);
		}
	}
}
