/*
 * Stores sync step limits in Sync.tStepLimit; reads come from the base class (by kStepLimit, or by
 * kShop and bStepId), and CreateOrUpdate here writes one entity.
 */
using CYLATRO.Database.Entities.Sync;
using CYLATRO.Shared.Extensions;

namespace CYLATRO.Database.Repositories.Sync
{
    public class StepLimitRepository : StepLimitRepositoryBase
    {

        public StepLimitRepository(DbConnectionFactory factory)
            : base(factory)
        {
        }

        public StepLimitRepository(System.Data.IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public StepLimitRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }

        public void CreateOrUpdate(StepLimitEntity stepLimit)
        {
            // Yield() hands the single entity over as a sequence.
            GetConnection().CreateOrUpdate(stepLimit.Yield());
        }
    }
}
