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
    /// Base class for <see cref="GutschriftStornoRepository"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode(@"DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class GutschriftStornoRepositoryBase : EntityRepository<GutschriftStornoEntity>
    {
        #region Constructors
        public GutschriftStornoRepositoryBase(DbConnectionFactory factory) : base(factory) { }
        public GutschriftStornoRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftStornoRepositoryBase(IDatabaseConnection connection) : base(connection) { }
        #endregion

        #region Internal methods
        protected virtual T Get<T>(System.Int32 gutschriftId) where T : GutschriftStornoEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tGutschriftStorno] WHERE [kGutschrift]=@gutschriftId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@gutschriftId", SqlDbType.Int, 4) { Value = gutschriftId }).FirstOrDefault();
        }
        #endregion

        #region Select commands
        /// <summary>
        /// Retrieves an instance of <see cref="GutschriftStornoEntity"/> with the specified primary key.
        /// </summary>
        /// <param name="gutschriftId">The key value.</param>
        /// <returns>An instance of <see cref="GutschriftStornoEntity"/>; or <c>null</c></returns>
        public GutschriftStornoEntity Get(System.Int32 gutschriftId)
        {
            return Get<GutschriftStornoEntity>(gutschriftId);
        }
        /// <summary>
        /// Retrieves a list of <see cref="GutschriftStornoEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="GutschriftStornoEntity"/></returns>
        public IList<GutschriftStornoEntity> FindByStornoGutschriftId(IEnumerable<int> keys)
        {
            var list = new List<GutschriftStornoEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<GutschriftStornoEntity>(@"WHERE tGutschriftStorno.kStornoGutschrift IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        #endregion
    }
}
