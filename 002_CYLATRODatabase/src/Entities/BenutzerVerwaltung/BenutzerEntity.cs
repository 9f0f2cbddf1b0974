namespace CYLATRO.Database.Entities.BenutzerVerwaltung
{
	using CYLATRO.Database;
	using CYLATRO.Database.Structure;
	using CYLATRO.Shared;
	
	/// <summary>
    /// Entität für Benutzer
    /// </summary>
	public class BenutzerEntity : BenutzerEntityBase
	{
		/// <summary>Standardkonstruktor da Standardkonstruktoren bei Entitäten einen schnelleren Entitätsbezug ermöglichen</summary>
		public BenutzerEntity() { }
	}
}
