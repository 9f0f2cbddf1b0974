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
    public class AttributRepositoryBase : EntityRepository<AttributEntity>
    {
        public AttributRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }
        
        public AttributRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }
        
        public AttributRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }
        
        /// <summary>
        /// Gets the <see cref="AttributEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="id">The value of the id.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        protected virtual T Get<T>(int id) where T : AttributEntity, new()
        {
            return this.GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tAttribut] WHERE [kAttribut]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        /// <summary>
        /// Gets the <see cref="AttributEntity"/> record with the specified identifier.
        /// </summary>
        /// <param name="id">The value of the id.</param>
        /// <remarks>This method will return null if now data's found in database.</remarks>
        public AttributEntity Get(int id)
        {
            return this.Get<AttributEntity>(id);
        }

        /// <summary>
        /// Finds all <see cref="AttributEntity"/> records by the specified <paramref name="keys" />
        /// </summary>
        /// <param name="keys">A collection of <see cref="KFeldTyp"/> used to compare.</param>
        /// <returns>A collection of <see cref="AttributEntity"/> records.</returns>
        public IList<AttributEntity> FindByFeldTypId(IEnumerable<int> keys)
        {
            var records = new List<AttributEntity>();
            foreach (var enumeratedKeys in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                records.AddRange(GetConnection().FindAllWhere<AttributEntity>("WHERE tAttribut.kFeldTyp IN (" + String.Join(" ,", enumeratedKeys) + ")"));
            }
            return records;
        }
    }
}
