/*
 * Repository for VcsBuchungsdatenEntity rows (mapped to Amazon.vVcsBuchungsdaten); each
 * constructor passes its connection arguments unchanged through the generated base class to
 * EntityRepository.
 */
using System.Data;

namespace CYLATRO.Database.Repositories.Amazon
{
	public class VcsBuchungsdatenRepository: VcsBuchungsdatenRepositoryBase
    {
		public VcsBuchungsdatenRepository(DbConnectionFactory factory): base(factory)
		{
		}

		public VcsBuchungsdatenRepository(IDbConnection connection, bool disposeConnection): base(connection, disposeConnection)
		{
		}

		public VcsBuchungsdatenRepository(IDatabaseConnection connection): base(connection)
		{
		}
	}
}
