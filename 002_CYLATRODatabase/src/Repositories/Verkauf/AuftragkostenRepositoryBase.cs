// DBOCNG generated file based on AuftragkostenRepositoryBase.cna using the Standard template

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
  /// Generated on: 5.3.2026 14:09:02
  /// Template: Standard
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
  [DebuggerNonUserCode]
  public class AuftragkostenRepositoryBase : EntityRepository<AuftragkostenEntity> {

    public AuftragkostenRepositoryBase(DbConnectionFactory factory) : base(factory)
    {
    }

    public AuftragkostenRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public AuftragkostenRepositoryBase(IDatabaseConnection connection) : base(connection)
    {
    }

    protected virtual T Get<T>(int id)
     where T : AuftragkostenEntity, new()
    {
      return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragkosten] WHERE [kAuftragkosten]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@id", SqlDbType.Int) { Value = id }).FirstOrDefault();
    }

    public AuftragkostenEntity Get(int id)
    {
      return Get<AuftragkostenEntity>(id);
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragkosten_ibfk_2
    /// </summary>
    /// <param name="keys">kAuftragPosition</param>
    /// <returns>IList&lt;AuftragkostenEntity&gt;</returns>
    public IList<AuftragkostenEntity> FindByAuftragPositionId(IEnumerable<int> keys)
    {
      var result = new List<AuftragkostenEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragkostenEntity>("WHERE tAuftragkosten.kAuftragPosition IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragkosten_ibfk_3
    /// </summary>
    /// <param name="keys">kSettlementPos</param>
    /// <returns>IList&lt;AuftragkostenEntity&gt;</returns>
    public IList<AuftragkostenEntity> FindBySettlementPosId(IEnumerable<int> keys)
    {
      var result = new List<AuftragkostenEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragkostenEntity>("WHERE tAuftragkosten.kSettlementPos IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }
  }
}
