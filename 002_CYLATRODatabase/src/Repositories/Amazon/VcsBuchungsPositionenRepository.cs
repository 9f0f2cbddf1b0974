/*
 * Repository for VcsBuchungsPositionenEntity rows (mapped to Amazon.vVcsBuchungsPositionen); each
 * constructor passes its connection arguments unchanged through the generated base class to
 * EntityRepository.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.Amazon
{
	public class VcsBuchungsPositionenRepository: VcsBuchungsPositionenRepositoryBase
    {
		public VcsBuchungsPositionenRepository(DbConnectionFactory factory): base(factory)
		{
		}

		public VcsBuchungsPositionenRepository(IDbConnection connection, bool disposeConnection): base(connection, disposeConnection)
		{
		}

		public VcsBuchungsPositionenRepository(IDatabaseConnection connection): base(connection)
		{
		}
	}
}
