/*
 * Loads a user row and that user's company-link row in one round trip, both limited to the tenant
 * whose database name equals the current connection's initial database. Two SQL templates are
 * filled with parameter names, joined into one batch and read back as two result sets in order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using cylatroTools.Linq;
using CYLATRO.Database.Entities.BenutzerVerwaltung;
using cylatroTools;

namespace CYLATRO.Database.Repositories.BenutzerVerwaltung
{
	public class BenutzerFirmaRepository : BenutzerFirmaRepositoryBase
	{
		public BenutzerFirmaRepository(DbConnectionFactory factory) : base(factory) { }
		public BenutzerFirmaRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public BenutzerFirmaRepository(IDatabaseConnection connection) : base(connection) { }
		/// <summary>
		/// The {0} and {1} slots are filled with parameter names, not values, so the user key and
		/// database name still travel as SQL parameters.
		/// </summary>
		private const string GetBenutzerFirma = @"SELECT tBenutzerFirma.kFirma,tBenutzerFirma.kBenutzer,tBenutzerFirma.kMandant
FROM dbo.tBenutzerFirma
JOIN dbo.tMandant ON tBenutzerFirma.kMandant = tMandant.kMandant AND tMandant.cDB = {1}
WHERE tBenutzerFirma.kBenutzer = {0};";

		private const string GetBenutzer = @"SELECT tBenutzer.kBenutzer
,tBenutzer.cName
,tBenutzer.kFirma
,tBenutzer.cTel
,tBenutzer.cEMail
,tBenutzer.cAbteilung
,tBenutzer.cFax
,tBenutzer.cMobil
,tBenutzer.cHinweis
FROM dbo.tBenutzerFirma
JOIN dbo.tBenutzer ON dbo.tBenutzer.kBenutzer = tBenutzerFirma.kBenutzer
JOIN dbo.tMandant ON tBenutzerFirma.kMandant = tMandant.kMandant AND tMandant.cDB = {1}
WHERE tBenutzerFirma.kBenutzer = {0};";

		public (BenutzerEntity, BenutzerFirmaEntity) GetFirmaRelatedToBenutzer(int kBenutzer)
		{
			var sql = string.Join(";", new List<string>
			{
				string.Format(GetBenutzer, "@benutzer", "@dbname"),
				string.Format(GetBenutzerFirma, "@benutzer", "@dbname")
			});

			var result = GetConnection().QueryMultiple(sql, new[]
			{
				new SqlParameter("@benutzer", kBenutzer),
				new SqlParameter("@dbname", DbConnectionManager.Current.InitialDatabase)
			});

			var benutzer = new BenutzerEntity();
			var benutzerFirma = new BenutzerFirmaEntity();

			// This takes the first row or null, so when the user has no link to this tenant, null
			// replaces the fresh entity made above.
			benutzer = result.QueryLazy<BenutzerEntity>().ToList().FirstOrDefault();

			// If no second result set comes back, the link stays the empty entity made above
			// rather than null.
			if (result.MoveToNextResultSet())
			{
				benutzerFirma = result.QueryLazy<BenutzerFirmaEntity>().ToList().FirstOrDefault();
			}

			return (benutzer, benutzerFirma);
		}
	}
}
