namespace CYLATRO.Database
{
	/// <summary>
	/// Hält die Namen der Parent und Child Spalten einer Relation.
	/// </summary>
	public struct RelationColumns
	{
		/// <summary>
		/// Erstellt eine neue Instanz von <see cref="RelationColumns"/>
		/// </summary>
		/// <param name="parentColumn">Name der Spalte im Parent</param>
		/// <param name="childColumn">Name der Spalte im Child</param>
		public RelationColumns(string parentColumn, string childColumn)
		{
			// A plain mutable struct with no validation; either name may be null if the caller
			// passes null.
			ParentColumn = parentColumn;
			ChildColumn = childColumn;
		}

		/// <summary>
		/// Name der Spalte im Parent
		/// </summary>
		public string ParentColumn;

		/// <summary>
		/// Name der Spalte im Child
		/// </summary>
		public string ChildColumn;
	}
}
