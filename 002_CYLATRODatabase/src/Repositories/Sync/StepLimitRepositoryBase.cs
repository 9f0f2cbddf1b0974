using System ;
using System.CodeDom.Compiler ;
using System.Diagnostics ;
using System.Linq ;
using System.Data ;
using System.Data.SqlClient ;

using CYLATRO.Database.Entities.Sync ;
using CYLATRO.Database.ResultSetReaders ;

namespace CYLATRO.Database.Repositories.Sync 
{
	[DebuggerNonUserCode]
	[GeneratedCode( "DBOCNG.Program", "1.0.0.0" )]
	public class StepLimitRepositoryBase : EntityRepository<StepLimitEntity>
    {
		public StepLimitRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public StepLimitRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public StepLimitRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }


		protected virtual T Get<T>(int id)
			where T: StepLimitEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Sync].[tStepLimit] WHERE [kStepLimit]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@id", System.Data.SqlDbType.Int){ Value = id } }).FirstOrDefault();
		}

		/// <summary>
		/// Get StepLimitEntity by PrimaryKey(s)
		/// </summary>
		public StepLimitEntity Get(int id)
		{
			return Get<StepLimitEntity>(id);
		}


		/// <param name="shopId"></param>
		/// <param name="stepId"></param>
		public virtual T GetByShopIdAndByStepId<T>(int shopId, System.Guid stepId)
			where T : StepLimitEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Sync].[tStepLimit] WHERE [kShop]=@shopId AND [bStepId]=@stepId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@shopId", System.Data.SqlDbType.Int){ Value = shopId }, new SqlParameter("@stepId", System.Data.SqlDbType.UniqueIdentifier){ Value = stepId } }).FirstOrDefault();
		}
	}
}
