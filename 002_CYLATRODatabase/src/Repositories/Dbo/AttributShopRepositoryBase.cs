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
    public class AttributShopRepositoryBase : EntityRepository<AttributShopEntity>
    {
        public AttributShopRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public AttributShopRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public AttributShopRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="AttributShopEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="attributId">The value of the attributId.</param>
        /// <param name="shopId">The value of the shopId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        protected virtual T Get<T>(int attributId, int shopId) where T : AttributShopEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tAttributShop] WHERE [kAttribut]=@attributId AND [kShop]=@shopId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@attributId", SqlDbType.Int) { Value = attributId }, new SqlParameter("@shopId", SqlDbType.Int) { Value = shopId }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="AttributShopEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="attributId">The value of the attributId.</param>
        /// <param name="shopId">The value of the shopId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        public AttributShopEntity Get(int attributId, int shopId)
        {
            return this.Get<AttributShopEntity>(attributId, shopId);
        }

        /// <summary>
        /// Finds all <see cref="AttributShopEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KAttribut"/> used to compare.</param>
        /// <returns>A collection of <see cref="AttributShopEntity"/> records.</returns>
        public IList<AttributShopEntity> FindByAttributId(IEnumerable<int> keys)
        {
            var records = new List<AttributShopEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<AttributShopEntity>("WHERE tAttributShop.kAttribut IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }

        /// <summary>
        /// Finds all <see cref="AttributShopEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KShop"/> used to compare.</param>
        /// <returns>A collection of <see cref="AttributShopEntity"/> records.</returns>
        public IList<AttributShopEntity> FindByShopId(IEnumerable<int> keys)
        {
            var records = new List<AttributShopEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<AttributShopEntity>("WHERE tAttributShop.kShop IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }
    }
}
