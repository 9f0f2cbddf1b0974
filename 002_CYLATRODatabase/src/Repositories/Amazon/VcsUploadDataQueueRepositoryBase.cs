using CYLATRO.Database.Annotations;
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;
using System.Linq;
using CYLATRO.Database.Entities.Amazon;
using System.Data.SqlClient;
using System.Data.Common;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using CYLATRO.Database.Structure;
using CYLATRO.Database.ResultSetReaders;
	
namespace CYLATRO.Database.Repositories.Amazon
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode()]
	public class VcsUploadDataQueueRepositoryBase : EntityRepository<Entities.Amazon.VcsUploadDataQueueEntity>
	{
		
		public VcsUploadDataQueueRepositoryBase(DbConnectionFactory factory) : 
				base(factory)
		{
		}
		
		public VcsUploadDataQueueRepositoryBase(System.Data.IDbConnection connection, bool disposeConnection) : 
				base(connection, disposeConnection)
		{
		}
		
		public VcsUploadDataQueueRepositoryBase(IDatabaseConnection connection) : 
				base(connection)
		{
		}
		
		protected virtual T Get<T>(int id) where T : Entities.Amazon.VcsUploadDataQueueEntity, new()
		{
			return GetConnection().Query<T>("SELECT TOP(1) * FROM [Amazon].[tVcsUploadDataQueue] WHERE [kVcsUploadDataQueue]=@id", MissingPropertiesAction.Ignore, MultipleResultSetsOption.Single, new System.Data.SqlClient.SqlParameter("@id", System.Data.SqlDbType.Int) {Value = id}).FirstOrDefault();
		}

		public Entities.Amazon.VcsUploadDataQueueEntity Get(int id)
		{
			return this.Get<Entities.Amazon.VcsUploadDataQueueEntity>(id);
		}
	}
}
