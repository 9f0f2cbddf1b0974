// DBOCNG generated file based on AuftragRechnungRepositoryBase.cna using the Standard template

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using cylatroTools.Linq;
using System.Diagnostics;
using System.Linq;
using CYLATRO;
using CYLATRO.Database;
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Database.ResultSetReaders;

namespace CYLATRO.Database.Repositories.Verkauf
{
  /// <summary>
  /// Generated on: 5.3.2026 14:09:05
  /// Template: Standard
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
  [DebuggerNonUserCode]
  public class AuftragRechnungRepositoryBase : EntityRepository<AuftragRechnungEntity> {

    public AuftragRechnungRepositoryBase(DbConnectionFactory factory) : base(factory)
    {
    }

    public AuftragRechnungRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public AuftragRechnungRepositoryBase(IDatabaseConnection connection) : base(connection)
    {
    }

    protected virtual T Get<T>(int auftragId, int rechnungId)
     where T : AuftragRechnungEntity, new()
    {
      return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragRechnung] WHERE [kAuftrag]=@auftragId AND [kRechnung]=@rechnungId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@auftragId", SqlDbType.Int) { Value = auftragId }
, new SqlParameter("@rechnungId", SqlDbType.Int) { Value = rechnungId }
).FirstOrDefault();
    }

    public AuftragRechnungEntity Get( int auftragId, int rechnungId)
    {
      return Get<AuftragRechnungEntity>(auftragId, rechnungId);
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragRechnung_ibfk_1
    /// </summary>
    /// <param name="keys">kAuftrag</param>
    /// <returns>IList&lt;AuftragRechnungEntity&gt;</returns>
    public IList<AuftragRechnungEntity> FindByAuftragId(IEnumerable<int> keys)
    {
      var result = new List<AuftragRechnungEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragRechnungEntity>("WHERE tAuftragRechnung.kAuftrag IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragRechnung_ibfk_2
    /// </summary>
    /// <param name="keys">kRechnung</param>
    /// <returns>IList&lt;AuftragRechnungEntity&gt;</returns>
    public IList<AuftragRechnungEntity> FindByRechnungId(IEnumerable<int> keys)
    {
      var result = new List<AuftragRechnungEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragRechnungEntity>("WHERE tAuftragRechnung.kRechnung IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }
  }
}
