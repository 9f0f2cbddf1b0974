/*
 * Hand-extendable layer over the generated repository: it inherits the lookup by invoice id plus
 * type and the batched invoice-id search, and only forwards its constructors.
 */
using System;
using System.Data;

using CYLATRO.Database.Entities.Rechnung;

namespace CYLATRO.Database.Repositories.Rechnung
{
	/// <summary>
	/// Represents the data access layer for <see cref="RechnungAdresse"/> database table.
	/// </summary>
	public class RechnungAdresseRepository : RechnungAdresseRepositoryBase
	{

		#region Constructor
		
		public RechnungAdresseRepository(DbConnectionFactory factory) : base(factory) { }

		/// <summary>
		/// The disposeConnection flag is handed to the base unchanged.
		/// </summary>
		public RechnungAdresseRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public RechnungAdresseRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion

	}
}
