using System.Data;

using CYLATRO.Database.Entities;
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database;
using CYLATRO.Database.Repositories;

namespace CYLATRO.Database.Repositories.Amazon
{
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.6.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	public class VcsBuchungsdatenRepositoryBase : EntityRepository<VcsBuchungsdatenEntity>
	{
		public VcsBuchungsdatenRepositoryBase(DbConnectionFactory factory): base(factory)
		{
		}

		public VcsBuchungsdatenRepositoryBase(IDbConnection connection, bool disposeConnection): base(connection, disposeConnection)
		{
		}

		public VcsBuchungsdatenRepositoryBase(IDatabaseConnection connection): base(connection)
		{
		}
	}

}
