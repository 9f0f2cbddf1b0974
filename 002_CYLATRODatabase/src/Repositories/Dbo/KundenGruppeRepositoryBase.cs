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
    /// Base class for <see cref="KundenGruppeRepository"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode(@"DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class KundenGruppeRepositoryBase : EntityRepository<KundenGruppeEntity>
    {
        #region Constructors
        public KundenGruppeRepositoryBase(DbConnectionFactory factory) : base(factory) { }
        public KundenGruppeRepositoryBase(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection) { }
        public KundenGruppeRepositoryBase(IDatabaseConnection connection) : base(connection) { }
        #endregion

        #region Internal methods
        protected virtual T Get<T>(System.Int32 id) where T : KundenGruppeEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tKundenGruppe] WHERE [kKundenGruppe]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int, 4) { Value = id }).FirstOrDefault();
        }
        #endregion

        #region Select commands
        /// <summary>
        /// Retrieves an instance of <see cref="KundenGruppeEntity"/> with the specified primary key.
        /// </summary>
        /// <param name="id">The key value.</param>
        /// <returns>An instance of <see cref="KundenGruppeEntity"/>; or <c>null</c></returns>
        public KundenGruppeEntity Get(System.Int32 id)
        {
            return Get<KundenGruppeEntity>(id);
        }
        /// <summary>
        /// Retrieves a list of <see cref="KundenGruppeEntity"/> by their keys.
        /// </summary>
        /// <param name="keys">An enumerable of keys to retrieve</param>
        /// <returns>A list of instance of <see cref="KundenGruppeEntity"/></returns>
        public IList<KundenGruppeEntity> FindByKundenDrucktextId(IEnumerable<int> keys)
        {
            var list = new List<KundenGruppeEntity>();
            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                list.AddRange(GetConnection().FindAllWhere<KundenGruppeEntity>(@"WHERE tKundenGruppe.kKundenDrucktext IN (" + string.Join(@" ,", chunk) + ")"));
            }
            return list;
        }
        #endregion
    }
}
