// DBOCNG generated file based on AuftragPositionTeilmengenKonfigurationRepositoryBase.cna using the Standard template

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
  /// Generated on: 5.3.2026 14:09:10
  /// Template: Standard
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
  [DebuggerNonUserCode]
  public class AuftragPositionTeilmengenKonfigurationRepositoryBase : EntityRepository<AuftragPositionTeilmengenKonfigurationEntity> {

    public AuftragPositionTeilmengenKonfigurationRepositoryBase(DbConnectionFactory factory) : base(factory)
    {
    }

    public AuftragPositionTeilmengenKonfigurationRepositoryBase(IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public AuftragPositionTeilmengenKonfigurationRepositoryBase(IDatabaseConnection connection) : base(connection)
    {
    }

    protected virtual T Get<T>(int auftragPositionId, int dimensionId)
     where T : AuftragPositionTeilmengenKonfigurationEntity, new()
    {
      return GetConnection().Query<T>("SELECT TOP(1) * FROM [Verkauf].[tAuftragPositionTeilmengenKonfiguration] WHERE [kAuftragPosition]=@auftragPositionId AND [kDimension]=@dimensionId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter("@auftragPositionId", SqlDbType.Int) { Value = auftragPositionId }
, new SqlParameter("@dimensionId", SqlDbType.Int) { Value = dimensionId }
).FirstOrDefault();
    }

    public AuftragPositionTeilmengenKonfigurationEntity Get( int auftragPositionId, int dimensionId)
    {
      return Get<AuftragPositionTeilmengenKonfigurationEntity>(auftragPositionId, dimensionId);
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragPositionTeilmengenKonfiguration_ibfk_2
    /// </summary>
    /// <param name="keys">kDimension</param>
    /// <returns>IList&lt;AuftragPositionTeilmengenKonfigurationEntity&gt;</returns>
    public IList<AuftragPositionTeilmengenKonfigurationEntity> FindByDimensionId(IEnumerable<int> keys)
    {
      var result = new List<AuftragPositionTeilmengenKonfigurationEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragPositionTeilmengenKonfigurationEntity>("WHERE tAuftragPositionTeilmengenKonfiguration.kDimension IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragPositionTeilmengenKonfiguration_ibfk_3
    /// </summary>
    /// <param name="keys">kAuftragPosition</param>
    /// <returns>IList&lt;AuftragPositionTeilmengenKonfigurationEntity&gt;</returns>
    public IList<AuftragPositionTeilmengenKonfigurationEntity> FindByAuftragPositionId(IEnumerable<int> keys)
    {
      var result = new List<AuftragPositionTeilmengenKonfigurationEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragPositionTeilmengenKonfigurationEntity>("WHERE tAuftragPositionTeilmengenKonfiguration.kAuftragPosition IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }

    /// <summary>
    /// Implements: OneToMany - tAuftragPositionTeilmengenKonfiguration_ibfk_4
    /// </summary>
    /// <param name="keys">kMassEinheit</param>
    /// <returns>IList&lt;AuftragPositionTeilmengenKonfigurationEntity&gt;</returns>
    public IList<AuftragPositionTeilmengenKonfigurationEntity> FindByMassEinheitId(IEnumerable<int> keys)
    {
      var result = new List<AuftragPositionTeilmengenKonfigurationEntity>();

      foreach (var subset in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        result.AddRange(GetConnection().FindAllWhere<AuftragPositionTeilmengenKonfigurationEntity>("WHERE tAuftragPositionTeilmengenKonfiguration.kMassEinheit IN (" + string.Join(" ,", subset) + ")"));
      }

      return result;
    }
  }
}
