namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using cylatroTools.Linq;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;

    /// <summary>
    /// Base class for <see cref="GutschriftRepository"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode(@"DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class GutschriftRepositoryBase : EntityRepository<GutschriftEntity>
    {
        #region Constructors
        public GutschriftRepositoryBase(DbConnectionFactory factory) : base(factory) { }
        public GutschriftRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftRepositoryBase(IDatabaseConnection connection) : base(connection) { }
        #endregion

        #region Internal methods
        protected virtual T Get<T>(System.Int32 id) where T : GutschriftEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tgutschrift] WHERE [kGutschrift]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }).FirstOrDefault();
        }
        #endregion

        #region Select commands
        /// <summary>
        /// Retrieves an instance of <see cref="GutschriftEntity"/> with the specified primary key.
        /// </summary>
        /// <param name="id">The key value.</param>
        /// <returns>An instance of <see cref="GutschriftEntity"/>; or <c>null</c></returns>
        public GutschriftEntity Get(System.Int32 id)
        {
            return Get<GutschriftEntity>(id);
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftEntity"/></returns>
        public IList<GutschriftEntity> FindByKundeId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftEntity>(@"WHERE tgutschrift.kKunde IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftEntity"/></returns>
        public IList<GutschriftEntity> FindBySpracheId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftEntity>(@"WHERE tgutschrift.kSprache IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftEntity"/></returns>
        public IList<GutschriftEntity> FindByBenutzerId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftEntity>(@"WHERE tgutschrift.kBenutzer IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        #endregion
    }
}
