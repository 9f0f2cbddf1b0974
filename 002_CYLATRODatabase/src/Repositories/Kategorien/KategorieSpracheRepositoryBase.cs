using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database;
using CYLATRO.Database.Entities;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Repositories;
using cylatroTools.Linq;
using log4net;

namespace CYLATRO.Database.Repositories.Kategorien
{
    /// <summary>
    ///    Repository for accessing and updating data for entity KategorieSprache (tKategorieSprache).
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class KategorieSpracheRepositoryBase : EntityRepository<Entities.Kategorien.KategorieSpracheEntity>
    {
        #region Constructors
        public KategorieSpracheRepositoryBase(DbConnectionFactory factory)
            : base(factory)
        {
        }

          public KategorieSpracheRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }        
        
        public KategorieSpracheRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }        
        #endregion Constructors

        #region Methods
        protected virtual T Get<T>(int kategorieId, int spracheId, int plattformId, int shopId) where T : Entities.Kategorien.KategorieSpracheEntity, new()
        {
            return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tKategorieSprache] WHERE [kKategorie]=@kategorieId AND [kSprache]=@spracheId AND [kPlattform]=@plattformId AND [kShop]=@shopId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@kategorieId", SqlDbType.Int) { Value = kategorieId }, new SqlParameter("@spracheId", SqlDbType.Int) { Value = spracheId }, new SqlParameter("@plattformId", SqlDbType.Int) { Value = plattformId }, new SqlParameter("@shopId", SqlDbType.Int) { Value = shopId }).FirstOrDefault();
        }

        public Entities.Kategorien.KategorieSpracheEntity Get(int kategorieId, int spracheId, int plattformId, int shopId)
        {
            return this.Get<Entities.Kategorien.KategorieSpracheEntity>(kategorieId, spracheId, plattformId, shopId);
        }

        public IList<Entities.Kategorien.KategorieSpracheEntity> FindByKategorieId(IEnumerable<int>keys)
        {
            var result = new List<Entities.Kategorien.KategorieSpracheEntity>();
            
            foreach (var query in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                    result.AddRange(GetConnection().FindAllWhere<Entities.Kategorien.KategorieSpracheEntity>("WHERE tKategorieSprache.kKategorie IN (" + string.Join(" ,", query) + ")")); 
            }

            return result;
        }
        #endregion Methods
    }
}
