/*
 * Adds reads of all user rows to the generated base repository, which handles lookups by key or
 * login.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYLATRO.Database.Entities.BenutzerVerwaltung;

namespace CYLATRO.Database.Repositories.BenutzerVerwaltung
{
	public class BenutzerRepository : BenutzerRepositoryBase
	{
		public BenutzerRepository(DbConnectionFactory factory) : base(factory) { }
		public BenutzerRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public BenutzerRepository(IDatabaseConnection connection) : base(connection) { }

		/// <summary>
		/// This names the eazybusiness database explicitly instead of relying on the connection's
		/// default, and ToArray reads the whole result before returning.
		/// </summary>
		public IReadOnlyCollection<BenutzerEntity> GetAll() => DbConnectionExtensionsType.Query<BenutzerEntity>(GetConnection(), @"SELECT [tBenutzer].[kBenutzer],[tBenutzer].[cLogin],[tBenutzer].[cPasswort],[tBenutzer].[cName],[tBenutzer].[kFirma],[tBenutzer].[cTel],[tBenutzer].[cEMail],[tBenutzer].[cAbteilung],[tBenutzer].[cFax],[tBenutzer].[cMobil],[tBenutzer].[cHinweis],[tBenutzer].[iSalt],[tBenutzer].[cApiToken] FROM [eazybusiness].[dbo].[tBenutzer]", MissingPropertiesAction.Ignore, ResultSetReaders.MultipleResultSetsOption.All).ToArray();

		public async Task<IReadOnlyCollection<BenutzerEntity>> GetAllAsync(CancellationToken cancellationToken = new CancellationToken())
        {
            // This runs the synchronous GetAll on a thread-pool thread; the token only prevents
            // the task from starting and does not stop a query already running.
            return await Task.Run(() => GetAll(), cancellationToken).ConfigureAwait(false);
        }
    }
}
