namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;
    using System.Diagnostics;
    using CYLATRO.Database;
    using CYLATRO.Database.Entities.Dbo;

    /// <summary>
    /// Base class for <see cref="GutschriftStornierbarRepository"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode(@"DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class GutschriftStornierbarRepositoryBase : EntityRepository<GutschriftStornierbarEntity>
    {
        #region Constructors
        public GutschriftStornierbarRepositoryBase(DbConnectionFactory factory) : base(factory) { }
        public GutschriftStornierbarRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public GutschriftStornierbarRepositoryBase(IDatabaseConnection connection) : base(connection) { }
        #endregion
    }
}
