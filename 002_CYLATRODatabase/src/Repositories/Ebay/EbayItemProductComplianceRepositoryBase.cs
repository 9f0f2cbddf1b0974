namespace CYLATRO.Database.Repositories.Ebay
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using cylatroTools.Linq;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities.Ebay;
    using CYLATRO.Database.ResultSetReaders;

    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class EbayItemProductComplianceRepositoryBase : EntityRepository<EbayItemProductComplianceEntity>
    {
        public EbayItemProductComplianceRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public EbayItemProductComplianceRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public EbayItemProductComplianceRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="EbayItemProductComplianceEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="itemId">The value of the itemId.</param>
        /// <param name="profileId">The value of the profileId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        public virtual T GetByItemIdAndByProfileId<T>(int itemId, string profileId) where T : EbayItemProductComplianceEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [Ebay].[tEbayItemProductCompliance] WHERE [kItem]=@itemId AND [cProfileId]=@profileId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@itemId", SqlDbType.Int) { Value = itemId }, new SqlParameter("@profileId", SqlDbType.NVarChar) { Value = profileId }).FirstOrDefault();
        }

        /// <summary>
        /// Finds all <see cref="EbayItemProductComplianceEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KItem"/> used to compare.</param>
        /// <returns>A collection of <see cref="EbayItemProductComplianceEntity"/> records.</returns>
        public IList<EbayItemProductComplianceEntity> FindByItemId(IEnumerable<int> keys)
        {
            var records = new List<EbayItemProductComplianceEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<EbayItemProductComplianceEntity>("WHERE tEbayItemProductCompliance.kItem IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }
    }
}
