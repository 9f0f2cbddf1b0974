namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using cylatroTools.Linq;
    using CYLATRO.Data.Contracts.Keys;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;

    [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    public class EbayUserRepositoryBase : EntityRepository<EbayUserEntity>
    {
        public EbayUserRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public EbayUserRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public EbayUserRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="EbayUserEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="ebayuserId">The value of the ebayuserId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        protected virtual T Get<T>(int ebayuserId) where T : EbayUserEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[ebay_user] WHERE [kEbayuser]=@ebayuserId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@ebayuserId", SqlDbType.Int) { Value = ebayuserId }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="EbayUserEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="ebayuserId">The value of the ebayuserId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        public EbayUserEntity Get(int ebayuserId)
        {
            return this.Get<EbayUserEntity>(ebayuserId);
        }

        /// <summary>
        /// Finds all <see cref="EbayUserEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KFirma"/> used to compare.</param>
        /// <returns>A collection of <see cref="EbayUserEntity"/> records.</returns>
        public IList<EbayUserEntity> FindByFirmaId(IEnumerable<int> keys)
        {
            var records = new List<EbayUserEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<EbayUserEntity>("WHERE ebay_user.kFirma IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }
    }
}
