/*
 * Hand-extendable layer over the generated repository, which reads the top row for one invoice id
 * and searches invoice ids in batches of 300; constructors only forward.
 */
using System;
using System.Data;

using CYLATRO.Database.Entities.Rechnung;

namespace CYLATRO.Database.Repositories.Rechnung
{
	/// <summary>
	/// Represents the data access layer for <see cref="RechnungEckdaten"/> database table.
	/// </summary>
	public class RechnungEckdatenRepository : RechnungEckdatenRepositoryBase
	{

		#region Constructor
		
		public RechnungEckdatenRepository(DbConnectionFactory factory) : base(factory) { }

		/// <summary>
		/// The disposeConnection flag is passed on as given.
		/// </summary>
		public RechnungEckdatenRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public RechnungEckdatenRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion

	}
}
