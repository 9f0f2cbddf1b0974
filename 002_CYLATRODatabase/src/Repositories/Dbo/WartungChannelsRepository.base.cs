using System.Data;

namespace CYLATRO.Database.Repositories.Dbo
{
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	public class WartungChannelsRepositoryBase : EntityRepository<Entities.Dbo.WartungChannelsEntity>
  {
		public WartungChannelsRepositoryBase(DbConnectionFactory factory) : base(factory) { }
    public WartungChannelsRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection) { }
		public WartungChannelsRepositoryBase(IDatabaseConnection connection) : base(connection) { }
	}
}
