namespace CYLATRO.Database.Entities.BenutzerVerwaltung
{
	using CYLATRO.Database;
	using CYLATRO.Database.Structure;
	using CYLATRO.Shared;
	
	/// <summary>
    /// Entität für BenutzerFirma
    /// </summary>
	public class BenutzerFirmaEntity : BenutzerFirmaEntityBase
	{
		/// <summary>Standardkonstruktor da Standardkonstruktoren bei Entitäten einen schnelleren Entitätsbezug ermöglichen</summary>
		public BenutzerFirmaEntity() { }
	}
}
