namespace CYLATRO.Database.Repositories.Dbo
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Linq;
    using cylatroTools.Linq;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Database.ResultSetReaders;

    /// <summary>
    /// Base class for <see cref="GutschriftStornogrundRepository"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode(@"DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class GutschriftStornogrundRepositoryBase : EntityRepository<GutschriftStornogrundEntity>
    {
        #region Constructors
        public GutschriftStornogrundRepositoryBase(DbConnectionFactory factory) : base(factory) { }
        public GutschriftStornogrundRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftStornogrundRepositoryBase(IDatabaseConnection connection) : base(connection) { }
        #endregion

        #region Internal methods
        protected virtual T Get<T>(System.Int32 id) where T : GutschriftStornogrundEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tGutschriftStornogrund] WHERE [kGutschriftStornogrund]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }).FirstOrDefault();
        }
        #endregion

        #region Select commands
        /// <summary>
        /// Retrieves an instance of <see cref="GutschriftStornogrundEntity"/> with the specified primary key.
        /// </summary>
        /// <param name="id">The key value.</param>
        /// <returns>An instance of <see cref="GutschriftStornogrundEntity"/>; or <c>null</c></returns>
        public GutschriftStornogrundEntity Get(System.Int32 id)
        {
            return Get<GutschriftStornogrundEntity>(id);
        }
        #endregion
    }
}
