/*
 * Wraps NutzungsDatenRepositoryBase for tNutzungsDaten; each constructor only passes its
 * connection source to the base, which provides the key lookup.
 */
using System.Data;
using System.Data.SqlClient;


using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.Repositories;
using CYLATRO.Shared;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Dbo
{
	/// <summary>
	/// Adds no members, so reads use the inherited Get(Int32), which returns null when no row
	/// matches.
	/// </summary>
	public class NutzungsDatenRepository : NutzungsDatenRepositoryBase
	{
		public NutzungsDatenRepository(DbConnectionFactory factory) : base(factory)
		{

		}

		public NutzungsDatenRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
		{

		}

		public NutzungsDatenRepository(IDatabaseConnection connection) : base(connection)
		{

		}
	}
}
