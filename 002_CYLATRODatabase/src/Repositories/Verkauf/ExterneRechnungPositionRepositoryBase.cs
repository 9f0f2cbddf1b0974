using System.Collections.Generic ;
using System.CodeDom.Compiler ;
using System.Diagnostics ;
using System.Linq ;
using System.Data ;
using System.Data.SqlClient ;
using cylatroTools.Linq ;

using CYLATRO.Database.Entities.Verkauf ;
using CYLATRO.Database.ResultSetReaders ;

namespace CYLATRO.Database.Repositories.Verkauf 
{
	[DebuggerNonUserCode]
	[GeneratedCode( "DBOCNG.Program", "1.0.0.0" )]
	public class ExterneRechnungPositionRepositoryBase : EntityRepository<ExterneRechnungPositionEntity>
    {
		public ExterneRechnungPositionRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public ExterneRechnungPositionRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public ExterneRechnungPositionRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }


    /// <summary>
    /// Find all ExterneRechnungPositionEntities by one or multiple kExterneRechnung.
    /// </summary>
    /// <param name="keys"></param>
    public IList<ExterneRechnungPositionEntity> FindByExterneRechnungId(IEnumerable<int> keys)
    {
        var result = new List<ExterneRechnungPositionEntity>();

        foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
        {
            result.AddRange(GetConnection().FindAllWhere<ExterneRechnungPositionEntity>($"WHERE vExterneRechnungPosition.kExterneRechnung IN ({string.Join(" ,", chunk)})"));
        }

        return result;}
	}
}
