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
    public class AttributSpracheRepositoryBase : EntityRepository<AttributSpracheEntity>
    {
        public AttributSpracheRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public AttributSpracheRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public AttributSpracheRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="AttributSpracheEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="attributId">The value of the attributId.</param>
        /// <param name="spracheId">The value of the spracheId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        protected virtual T Get<T>(int attributId, int spracheId) where T : AttributSpracheEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tAttributSprache] WHERE [kAttribut]=@attributId AND [kSprache]=@spracheId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@attributId", SqlDbType.Int) { Value = attributId }, new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="AttributSpracheEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="attributId">The value of the attributId.</param>
        /// <param name="spracheId">The value of the spracheId.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        public AttributSpracheEntity Get(int attributId, int spracheId)
        {
            return this.Get<AttributSpracheEntity>(attributId, spracheId);
        }

        /// <summary>
        /// Finds all <see cref="AttributSpracheEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KAttribut"/> used to compare.</param>
        /// <returns>A collection of <see cref="AttributSpracheEntity"/> records.</returns>
        public IList<AttributSpracheEntity> FindByAttributId(IEnumerable<int> keys)
        {
            var records = new List<AttributSpracheEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<AttributSpracheEntity>("WHERE tAttributSprache.kAttribut IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }

        /// <summary>
        /// Finds all <see cref="AttributSpracheEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KSprache"/> used to compare.</param>
        /// <returns>A collection of <see cref="AttributSpracheEntity"/> records.</returns>
        public IList<AttributSpracheEntity> FindBySpracheId(IEnumerable<int> keys)
        {
            var records = new List<AttributSpracheEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<AttributSpracheEntity>("WHERE tAttributSprache.kSprache IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }
    }
}
