using System.Data;

using CYLATRO.Database.Entities;
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database;
using CYLATRO.Database.Repositories;

namespace CYLATRO.Database.Repositories.Amazon
{
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.6.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	public class VcsBuchungsPositionenRepositoryBase : EntityRepository<VcsBuchungsPositionenEntity>
	{
		public VcsBuchungsPositionenRepositoryBase(DbConnectionFactory factory): base(factory)
		{
		}

		public VcsBuchungsPositionenRepositoryBase(IDbConnection connection, bool disposeConnection): base(connection, disposeConnection)
		{
		}

		public VcsBuchungsPositionenRepositoryBase(IDatabaseConnection connection): base(connection)
		{
		}
	}

}
