using System;
using System.Data;

namespace CYLATRO.Database.Repositories.Report
{
	/// <summary>
	/// Represents the data access layer for <see cref="Vorlageset"/> database table.
	/// </summary>
	public class VorlagensetRepository : VorlagensetRepositoryBase
	{

		#region Constructor
		
		/// <summary>
		/// Only constructors are added here; single-row lookup by key is inherited and returns null
		/// when no row matches.
		/// </summary>
		public VorlagensetRepository(DbConnectionFactory factory) : base(factory) { }

		/// <summary>
		/// The connection and the disposeConnection flag are passed to the base unchanged.
		/// </summary>
		public VorlagensetRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public VorlagensetRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion

	}
}
