using System ;
using System.Collections.Generic ;
using System.CodeDom.Compiler ;
using System.Diagnostics ;
using System.Linq ;
using System.Data ;
using System.Data.SqlClient ;
using cylatroTools.Linq ;

using CYLATRO.Database.Entities.SteuerFinanzen ;
using CYLATRO.Database.ResultSetReaders ;

namespace CYLATRO.Database.Repositories.SteuerFinanzen 
{
	[DebuggerNonUserCode]
	[GeneratedCode( "DBOCNG.Program", "1.0.0.0" )]
	public class SteuersatzRepositoryBase : EntityRepository<SteuersatzEntity>
    {
		public SteuersatzRepositoryBase(DbConnectionFactory factory) 
			: base(factory)
        { }

		public SteuersatzRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) 
			: base(connection, disposeConnection)
        { }

		public SteuersatzRepositoryBase(IDatabaseConnection connection) 
			: base(connection)
        { }


		protected virtual T Get<T>(int id)
			where T: SteuersatzEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tSteuersatz] WHERE [kSteuersatz]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@id", System.Data.SqlDbType.Int){ Value = id } }).FirstOrDefault();
		}

		/// <summary>
		/// Get SteuersatzEntity by PrimaryKey(s)
		/// </summary>
		public SteuersatzEntity Get(int id)
		{
			return Get<SteuersatzEntity>(id);
		}


		/// <param name="steuerklasseId"></param>
		/// <param name="steuerzoneId"></param>
		public virtual T GetBySteuerklasseIdAndBySteuerzoneId<T>(int? steuerklasseId, int? steuerzoneId)
			where T : SteuersatzEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [dbo].[tSteuersatz] WHERE [kSteuerklasse]=@steuerklasseId AND [kSteuerzone]=@steuerzoneId", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new SqlParameter[]{ new SqlParameter("@steuerklasseId", System.Data.SqlDbType.Int){ Value = steuerklasseId }, new SqlParameter("@steuerzoneId", System.Data.SqlDbType.Int){ Value = steuerzoneId } }).FirstOrDefault();
		}


    /// <summary>
    /// Find all SteuersatzEntities by one or multiple kSteuerzone.
    /// </summary>
    /// <param name="keys"></param>
    public IList<SteuersatzEntity> FindBySteuerzoneId(IEnumerable<int> keys)
    {
        var result = new List<SteuersatzEntity>();

        foreach (var chunk in keys.Distinct().InSetsOf(300).Select(c => c.ToList()))
        {
            result.AddRange(GetConnection().FindAllWhere<SteuersatzEntity>($"WHERE tSteuersatz.kSteuerzone IN ({string.Join(" ,", chunk)})"));
        }

        return result;}
	}
}
