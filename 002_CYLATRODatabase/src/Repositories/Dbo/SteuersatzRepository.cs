/*
 * Reads tax rates from dbo.tSteuersatz. The base class fetches a single row either by primary key
 * or by the zone and class pair, and the derived class adds a lookup of rate values for a set of
 * company keys, joined through dbo.tSteuerzone. That lookup splits the keys into batches, builds
 * one numbered SQL parameter per key with AddParameter and appends each batch's rows in turn. All
 * queries use the connection handed to one of three constructor overloads, which pass it on to
 * EntityRepository.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.ResultSetReaders;
using CYLATRO.Database.Structure;
using CYLATRO.Shared.Extensions;
using System.Data.SqlClient;
using cylatroTools.Linq;

namespace CYLATRO.Database.Repositories.Dbo
{
  public class SteuersatzRepository : SteuersatzRepositoryBase
  {
    public SteuersatzRepository([NotNull]DbConnectionFactory factory) : base(factory)
    {
    }
    
    public SteuersatzRepository([NotNull]IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public SteuersatzRepository([NotNull]IDatabaseConnection connection) : base(connection)
    {
    }

    /// <summary>
    /// Returns all tax rates for the specified company identifiers.
    /// </summary>
    /// <param name="keys">The keys of the companies.</param>
    /// <returns>A list of distinct tax rates.</returns>
    public IList<SteuersatzEntity> FindByFirmaId(IEnumerable<int> keys)
    {
      // Empty keys produce no batches and therefore an empty list; a null keys sequence makes
      // Distinct throw ArgumentNullException.
      List<SteuersatzEntity> result = new List<SteuersatzEntity>();
      // Duplicate company keys are dropped first, then InSetsOf(300) splits them; ToList fixes
      // each batch so the parameter names and the IN list are built from the same items in the
      // same order.
      foreach (var batch in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
      {
        // A fresh parameter list per batch restarts numbering at @P_0, so a batch [7, 12] yields
        // the IN list "@P_0, @P_1" with 7 and 12 as values.
        var parameters = new List<IDbDataParameter>();
        var list = string.Join(", ", batch.Select(id => AddParameter(id, parameters)));
        var array = parameters.ToArray();
        // The query returns only the fSteuersatz column, so Steuersatz is the only entity property
        // this SELECT supplies.
        IList<SteuersatzEntity> batchResults =
          GetConnection().Query<SteuersatzEntity>($@"
SELECT DISTINCT tSteuersatz.fSteuersatz
FROM dbo.tSteuerzone
JOIN dbo.tSteuersatz ON tSteuerzone.kSteuerzone = tSteuersatz.kSteuerzone
WHERE tSteuerzone.kFirma IN ({list})", array);
        result.AddRange(batchResults);
      }

      return result;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static string AddParameter(object value, List<IDbDataParameter> parameters)
    {
      // The name is taken from the count before the add, so the first value gets @P_0, the second
      // @P_1, and names stay unique within one batch.
      var parameter = new SqlParameter($"@P_{parameters.Count}", value);
      parameters.Add((IDbDataParameter)parameter);
      return parameter.ParameterName;
    }
  }
  
  public class SteuersatzRepositoryBase : EntityRepository<SteuersatzEntity>
  {
    public SteuersatzRepositoryBase([NotNull]DbConnectionFactory factory) : base(factory)
    {
    }
    
    public SteuersatzRepositoryBase([NotNull]IDbConnection connection, bool disposeConnection) : base(connection, disposeConnection)
    {
    }

    public SteuersatzRepositoryBase([NotNull]IDatabaseConnection connection) : base(connection)
    {
    }

    protected T Get<T>(int id) where T : SteuersatzEntity, new()
    {
      // TOP(1) with FirstOrDefault yields the row for this kSteuersatz, or null when no such row
      // exists.
      return GetConnection().Query<T>(
        "SELECT TOP(1) * FROM [dbo].[tSteuersatz] WHERE [kSteuersatz]=@id", MissingPropertiesAction.Ignore,
        MultipleResultSetsOption.Single, new[]
        {
          new SqlParameter("@id", SqlDbType.Int) { Value = id }
        }).FirstOrDefault();
    }
    
    public SteuersatzEntity Get(int id)
    {
      return Get<SteuersatzEntity>(id);
    }
    
    protected T Get<T>([CanBeNull]int? steuerzoneId, [CanBeNull]int? steuerklasseId) where T : SteuersatzEntity, new()
    {
      // The unique constraint on kSteuerzone and kSteuerklasse allows at most one matching row, so
      // the result is that row or null.
      return GetConnection().Query<T>(
        "SELECT TOP(1) * FROM [dbo].[tSteuersatz] WHERE [kSteuerzone]=@steuerzoneId AND [kSteuerklasse]=@steuerklasseId", MissingPropertiesAction.Ignore,
        MultipleResultSetsOption.Single, new[]
        {
          new SqlParameter("@steuerzoneId", SqlDbType.Int) { Value = steuerzoneId },
          new SqlParameter("@steuerklasseId", SqlDbType.Int) { Value = steuerklasseId }
        }).FirstOrDefault();
    }
    
    public SteuersatzEntity Get(int? steuerzoneId, int? steuerklasseId)
    {
      return Get<SteuersatzEntity>(steuerzoneId, steuerklasseId);
    }
  }
}
