/*
 * Hand-extendable layer over the generated repository, inheriting the lookup by its own id and the
 * batched search by invoice ids; its constructors only forward to the base.
 */
using System;
using System.Data;

using CYLATRO.Database.Entities.Rechnung;

namespace CYLATRO.Database.Repositories.Rechnung
{
	/// <summary>
	/// Represents the data access layer for <see cref="RechnungAusgabeDateien"/> database table.
	/// </summary>
	public class RechnungAusgabeDateienRepository : RechnungAusgabeDateienRepositoryBase
	{

		#region Constructor
		
		public RechnungAusgabeDateienRepository(DbConnectionFactory factory) : base(factory) { }

		/// <summary>
		/// The disposeConnection flag goes to the base unchanged.
		/// </summary>
		public RechnungAusgabeDateienRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public RechnungAusgabeDateienRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion

	}
}
