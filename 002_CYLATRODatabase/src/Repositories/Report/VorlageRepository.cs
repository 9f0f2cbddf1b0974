/*
 * Extends the generated template repository with a typed read of all rows, a bulk delete by item
 * id and a bulk write keyed on the item id unique constraint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using cylatroTools.Linq;
using CYLATRO.Database.Entities.Report;
using CYLATRO.Database.Mapping;
using cylatroTools.Reflection;

namespace CYLATRO.Database.Repositories.Report
{
	/// <summary>
	/// Represents the data access layer for <see cref="Vorlage"/> database table.
	/// </summary>
	public class VorlageRepository : VorlageRepositoryBase
	{

		#region Constructor
		
		public VorlageRepository(DbConnectionFactory factory) : base(factory) { }

		public VorlageRepository(IDbConnection connection, Boolean disposeConnection) : base(connection, disposeConnection) { }

		public VorlageRepository(IDatabaseConnection connection) : base(connection) { }

		#endregion
		
		#region Methods
		
		/// <summary>
		/// Loads every row of the table as the requested subclass of VorlageEntity.
		/// </summary>
		public IList<TEntityDerived> FindAllDerived<TEntityDerived>() where TEntityDerived : VorlageEntity, new()
	    {
	        return GetConnection().FindAll<TEntityDerived>();
	    }

        
        public void DeleteByItemId(VorlageEntity[] vorlageEntities)
        {
            // Table and column names come from the type mapping rather than literals, so the
            // statement follows the mapped schema.
            var typeMapping = TypeMappingLocator.Instance.GetFor(typeof(VorlageEntity));
            ColumnMapping columnMapping = typeMapping.ColumnMappings[PropertyAccessHelper<VorlageEntity>.GetPropertyInfo(p => p.ItemId)];
            // Each item id is written as a quoted literal and joined with commas, so two entities
            // yield 'id1','id2' inside the IN list.
            var ids = String.Join(",", vorlageEntities.Select(i => "'" + i.ItemId.ToString() + "'"));

            GetConnection().ExecuteNonQuery("DELETE FROM " + typeMapping.QualifiedTableName + " WHERE " + columnMapping.Column.EscapedColumnName + " IN (" + ids + ");");
        }

        public void CreateOrUpdate(VorlageEntity[] vorlageEntities)
        {
            // The item id unique constraint, not the primary key, is what gets handed to
            // CreateOrUpdate.
            GetConnection().CreateOrUpdate(vorlageEntities, VorlageEntity.Constraints.UQ_Report_tVorlage_bItemId);
        }
		
		#endregion
	}
}
