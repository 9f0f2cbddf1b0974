using System;
using System.Data;

using CYLATRO.Database.Entities.Rechnung;

namespace CYLATRO.Database.Repositories.Rechnung
{
	/// <summary>
	/// Represents the data access layer for <see cref="RechnungFile"/> database table.
	/// </summary>
	public class RechnungFileRepository : RechnungFileRepositoryBase
	{

		#region Constructor
		
		/// <summary>
		/// Only constructors are added here; file links load in batches by invoice id or by file
		/// id.
		/// </summary>
		public RechnungFileRepository(DbConnectionFactory factory) : base(factory) { }

		/// <summary>
		/// The connection and its disposeConnection flag go to the base unchanged.
		/// </summary>
		public RechnungFileRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public RechnungFileRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion

	}
}
