/*
 * Adds nothing to its base repository: each of its three constructors hands its connection source
 * unchanged to the base, which supplies the key lookup.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.Amazon
{
	public class AbgleichBestandHistoryRepository : AbgleichBestandHistoryRepositoryBase
	{
		public AbgleichBestandHistoryRepository(DbConnectionFactory factory) : base(factory) { }
		public AbgleichBestandHistoryRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public AbgleichBestandHistoryRepository(IDatabaseConnection connection) : base(connection) { }
	}
}
