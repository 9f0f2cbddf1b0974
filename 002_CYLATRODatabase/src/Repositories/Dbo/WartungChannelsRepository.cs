/*
 * Repository for WartungChannelsEntity rows; each of its three constructors passes its connection
 * source unchanged to the base repository.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.Dbo
{
  public class WartungChannelsRepository : WartungChannelsRepositoryBase
  {
		public WartungChannelsRepository(DbConnectionFactory factory) : base(factory) { }
    public WartungChannelsRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public WartungChannelsRepository(IDatabaseConnection connection) : base(connection) { }
  }
}
