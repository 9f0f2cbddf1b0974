using System.Collections.Generic;
using System.Text;

namespace CYLATRO.Database.Relations
{
	/// <summary>
	/// Objektmethoden für die Klasse <see cref="RelationColumns"/>.
	/// </summary>
	internal static class RelationColumnsExtensions
	{
		/// <summary>
		/// Erzeugt einen JOIN-Teil eines SELECT-Kommandos zur Anbindung eines Zieltyps an einem bisherigen Ergebnis über
		/// eine Liste an 1:n-Beziehungen
		/// </summary>
		/// <param name="columns">Column-Property einer <see cref="RelationMapping"/>-Instanz</param>
		/// <param name="schema">Schema der Tabelle ("dbo" by default)</param>
		/// <param name="table">Der Name der Ziel-Tabelle</param>
		/// <param name="alias">Der zu verwendende Alias für das SELECT-Kommando</param>
		/// <param name="targetAlias">Der bisher verwendete Alias oder der Name der bisher verwendeten Tabelle</param>
		/// <returns>Ein String, der alle benötigten JOIN-Anweisungen für die angegebenen Column-Paare beinhaltet</returns>
		/// <example>
		/// "dbo"."Kunde" AS "Kunde" ON "Kunde"."ID" = "tbAbteilung"."KundeID" JOIN "dbo"."Abteilung" AS "Abteilung" ON "Abteilung."ID" = "tbAbteilung"."AbteilungID") </example>
		public static string BuildJoin(this IEnumerable<RelationColumns> columns, string schema, string table, string alias, string targetAlias)
		{
			// This produces "schema"."table" AS "alias" ON alias.Parent = target.Child, with the
			// column pairs joined by AND.
			var result = new StringBuilder();
			result.AppendEscaped(schema, table);
			result.Append(" AS ");
			result.AppendEscaped(alias);
			result.Append(" ON ");

			var init = true;
			// With no column pairs the ON clause stays empty. This gives invalid SQL, so each
			// relation needs at least one pair.
			foreach (var map in columns)
			{
				if (!init)
					result.Append(" AND ");
				else
					init = false;

				// The parent column is looked up on the new alias and the child column on the
				// alias that was already joined.
				result.AppendEscaped(alias, map.ParentColumn);
				result.Append(" = ");
				result.AppendEscaped(targetAlias, map.ChildColumn);
			}
			return result.ToString();
		}
	}
}
