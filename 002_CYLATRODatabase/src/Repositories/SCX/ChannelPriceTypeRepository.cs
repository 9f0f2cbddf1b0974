using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database.Entities.SCX;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.SCX
{
    public class ChannelPriceTypeRepository : ChannelPriceTypeRepositoryBase
    {
        #region Constructors

        public ChannelPriceTypeRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public ChannelPriceTypeRepository(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ChannelPriceTypeRepository(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion
    }
    
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class ChannelPriceTypeRepositoryBase : EntityRepository<ChannelPriceTypeEntity>
    {
        #region Constructors

        public ChannelPriceTypeRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        public ChannelPriceTypeRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
        {
        }

        public ChannelPriceTypeRepositoryBase(IDatabaseConnection connection) : base(connection)
        {
        }

        #endregion

        #region Custom Finder Methods

        protected virtual T Get<T>(int id) where T : ChannelPriceTypeEntity, new()
        {
            return GetConnection().Query<T>(
                @"SELECT TOP(1) * FROM [SCX].[tChannelPriceType] WHERE [kChannelPriceType]=@id",
                MissingPropertiesAction.Ignore,
                MultipleResultSetsOption.Single,
                new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
        }

        public ChannelPriceTypeEntity Get(int id) => Get<ChannelPriceTypeEntity>(id);

        public IList<ChannelPriceTypeEntity> FindByChannelId(IEnumerable<int> keys)
        {
            var result = new List<ChannelPriceTypeEntity>();

            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection().FindAllWhere<ChannelPriceTypeEntity>(
                    @"WHERE tChannelPriceType.kChannel IN (" + string.Join(" ,", chunk) + ")")
                );
            }
            
            return result;
        }

        public IList<ChannelPriceTypeEntity> FindByShopId(IEnumerable<int> keys)
        {
            var result = new List<ChannelPriceTypeEntity>();

            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection().FindAllWhere<ChannelPriceTypeEntity>(
                    @"WHERE tChannelPriceType.kShop IN (" + string.Join(" ,", chunk) + ")")
                );
            }

            return result;
        }

        public IList<ChannelPriceTypeEntity> FindByKundenGruppeId(IEnumerable<int> keys)
        {
            var result = new List<ChannelPriceTypeEntity>();

            foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {
                result.AddRange(GetConnection().FindAllWhere<ChannelPriceTypeEntity>(
                    @"WHERE tChannelPriceType.kKundenGruppe IN (" + string.Join(" ,", chunk) + ")")
                );
            }

            return result;
        }
        #endregion
    }
}
