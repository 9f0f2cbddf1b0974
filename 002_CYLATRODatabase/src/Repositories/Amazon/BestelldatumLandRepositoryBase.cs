using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database.ResultSetReaders;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Amazon
{
    /// <summary>
    /// Represents a repository for entity <see cref="BestelldatumLandEntity" />.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0"), DebuggerNonUserCode()]
    public class BestelldatumLandRepositoryBase : EntityRepository<BestelldatumLandEntity>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BestelldatumLandRepositoryBase"/> class.
        /// </summary>
        public BestelldatumLandRepositoryBase(DbConnectionFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BestelldatumLandRepositoryBase"/> class.
        /// </summary>
        public BestelldatumLandRepositoryBase(IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="BestelldatumLandRepositoryBase"/> class.
        /// </summary>
        public BestelldatumLandRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
        {
        }

        protected virtual T Get<T>(int id) where T : BestelldatumLandEntity, new() 
        { 
			var results = GetConnection().Query<T>($"SELECT TOP(1) * FROM [Amazon].[tBestelldatumLand] WHERE [kBestelldatumLand]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single
                , 
                new SqlParameter("@id", SqlDbType.Int) { Value = id }
                );

            return results.FirstOrDefault();
        }

        public BestelldatumLandEntity Get(int id) 
        { 
			return Get<BestelldatumLandEntity>(id);
        }
        
        public IList<BestelldatumLandEntity> FindByUserId(IEnumerable<int> keys) 
        { 
            var rt = new List<BestelldatumLandEntity>();
            foreach (var ab in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
            {               
                rt.AddRange(GetConnection().FindAllWhere<BestelldatumLandEntity>( $"WHERE tBestelldatumLand.kUser IN ({string.Join(" ,", ab)})"));
            }
            
            return rt;
                
        }
    }
}
