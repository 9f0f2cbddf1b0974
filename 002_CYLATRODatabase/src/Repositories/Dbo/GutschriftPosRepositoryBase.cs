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
    /// Base class for <see cref="GutschriftPosRepository"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode(@"DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class GutschriftPosRepositoryBase : EntityRepository<GutschriftPosEntity>
    {
        #region Constructors
        public GutschriftPosRepositoryBase(DbConnectionFactory factory) : base(factory) { }
        public GutschriftPosRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftPosRepositoryBase(IDatabaseConnection connection) : base(connection) { }
        #endregion

        #region Internal methods
        protected virtual T Get<T>(System.Int32 id) where T : GutschriftPosEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tGutschriftPos] WHERE [kGutschriftPos]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }).FirstOrDefault();
        }
        #endregion

        #region Select commands
        /// <summary>
        /// Retrieves an instance of <see cref="GutschriftPosEntity"/> with the specified primary key.
        /// </summary>
        /// <param name="id">The key value.</param>
        /// <returns>An instance of <see cref="GutschriftPosEntity"/>; or <c>null</c></returns>
        public GutschriftPosEntity Get(System.Int32 id)
        {
            return Get<GutschriftPosEntity>(id);
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftPosEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftPosEntity"/></returns>
        public IList<GutschriftPosEntity> FindByArtikelId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftPosEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftPosEntity>(@"WHERE tGutschriftPos.tArtikel_kArtikel IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftPosEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftPosEntity"/></returns>
        public IList<GutschriftPosEntity> FindByGutschriftId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftPosEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftPosEntity>(@"WHERE tGutschriftPos.tGutschrift_kGutschrift IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftPosEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftPosEntity"/></returns>
        public IList<GutschriftPosEntity> FindByBestellPosId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftPosEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftPosEntity>(@"WHERE tGutschriftPos.kBestellPos IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        #endregion
    }
}
