/*
 * Hand-extendable repository layer whose three constructors pass a connection factory, a raw
 * connection with its dispose flag, or an IDatabaseConnection straight to the generated base
 * class.
 */
using System;
using System.Data;

using CYLATRO.Database.Entities.Rechnung;

namespace CYLATRO.Database.Repositories.Rechnung
{
	/// <summary>
	/// Represents the data access layer for <see cref="RechnungLieferscheinPosition"/> database table.
	/// </summary>
	public class RechnungLieferscheinPositionRepository : RechnungLieferscheinPositionRepositoryBase
	{

		#region Constructor
		
		public RechnungLieferscheinPositionRepository(DbConnectionFactory factory) : base(factory) { }

		/// <summary>
		/// disposeConnection is forwarded as given.
		/// </summary>
		public RechnungLieferscheinPositionRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public RechnungLieferscheinPositionRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion

	}
}
