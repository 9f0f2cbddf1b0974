/*
 * Maps rows of Amazon.vVcsLiteUpload to an entity that combines a queue key, document numbers and
 * order references with UploadVersuche, Status and an optional file payload together with its name
 * and creation time. Each property reads through the inherited Get and writes through Set with its
 * own name. The CopyTo pair transfers all fifteen fields to another instance of this type.
 */
using System;
using CYLATRO.Domain.Base;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Amazon
{
	/// <summary>
	/// VCS-Lite PDFs für den Upload
	/// </summary>
	[System.ComponentModel.Description(@"VCS-Lite PDFs für den Upload")]
	[global::System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[Table("vVcsLiteUpload", Schema = "Amazon")]
	public class VcsLiteUploadEntityBase : EntityBase
	{
		/// <summary>
		/// Key columns prefixed k map to int properties ending in Id, for example kExternerBeleg to
		/// ExternerBelegId.
		/// </summary>
		protected int _vcsLiteUploadQueueId;
		protected int _externerBelegId;
		/// <summary>
		/// Belegtyp and Status are bytes mapped to tinyint, so each holds 0 to 255; this class
		/// assigns no meaning to the values.
		/// </summary>
		protected System.Byte _belegtyp;
		protected string _belegnummer;
		protected string _bezugsbelegnummer;
		protected string _orderId;
		protected string _shippingID;
		protected string _transactionId;
		protected int _userId;
		protected int _uploadVersuche;
		protected System.Byte _status;
		/// <summary>
		/// FileId is nullable and Data is an array reference, so a row can carry neither a file key
		/// nor a payload.
		/// </summary>
		protected int? _fileId;
		protected System.Byte[] _data;
		protected System.DateTime? _fileErstelltUtc;
		protected string _fileName;

		[Column("kVcsLiteUploadQueue", TypeName = "int")]
		public virtual int VcsLiteUploadQueueId
		{
			get { return Get(_vcsLiteUploadQueueId, "VcsLiteUploadQueueId"); }
			set { Set(ref _vcsLiteUploadQueueId, value, "VcsLiteUploadQueueId"); }
		}

		[Column("kExternerBeleg", TypeName = "int")]
		public virtual int ExternerBelegId
		{
			get { return Get(_externerBelegId, "ExternerBelegId"); }
			set { Set(ref _externerBelegId, value, "ExternerBelegId"); }
		}

		[Column("nBelegtyp", TypeName = "tinyint")]
		public virtual System.Byte Belegtyp
		{
			get { return Get(_belegtyp, "Belegtyp"); }
			set { Set(ref _belegtyp, value, "Belegtyp"); }
		}

		[Column("cBelegnummer", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string Belegnummer
		{
			get { return Get(_belegnummer, "Belegnummer"); }
			set { Set(ref _belegnummer, value, "Belegnummer"); }
		}

		[Column("cBezugsbelegnummer", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string Bezugsbelegnummer
		{
			get { return Get(_bezugsbelegnummer, "Bezugsbelegnummer"); }
			set { Set(ref _bezugsbelegnummer, value, "Bezugsbelegnummer"); }
		}

		/// <summary>
		/// OrderId allows only 30 characters, fewer than the 50 allowed for the other identifier
		/// columns.
		/// </summary>
		[Column("cOrderId", TypeName = "nvarchar")]
		[MaxLength(30)]
		public virtual string OrderId
		{
			get { return Get(_orderId, "OrderId"); }
			set { Set(ref _orderId, value, "OrderId"); }
		}

		[Column("cShippingID", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string ShippingID
		{
			get { return Get(_shippingID, "ShippingID"); }
			set { Set(ref _shippingID, value, "ShippingID"); }
		}

		[Column("cTransactionId", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string TransactionId
		{
			get { return Get(_transactionId, "TransactionId"); }
			set { Set(ref _transactionId, value, "TransactionId"); }
		}

		[Column("kUser", TypeName = "int")]
		public virtual int UserId
		{
			get { return Get(_userId, "UserId"); }
			set { Set(ref _userId, value, "UserId"); }
		}

		/// <summary>
		/// UploadVersuche is a plain int with no range check here; a new instance starts at 0.
		/// </summary>
		[Column("nUploadVersuche", TypeName = "int")]
		public virtual int UploadVersuche
		{
			get { return Get(_uploadVersuche, "UploadVersuche"); }
			set { Set(ref _uploadVersuche, value, "UploadVersuche"); }
		}

		[Column("nStatus", TypeName = "tinyint")]
		public virtual System.Byte Status
		{
			get { return Get(_status, "Status"); }
			set { Set(ref _status, value, "Status"); }
		}

		[Column("kFile", TypeName = "int")]
		public virtual int? FileId
		{
			get { return Get(_fileId, "FileId"); }
			set { Set(ref _fileId, value, "FileId"); }
		}

		/// <summary>
		/// No MaxLength is declared for the varbinary payload, so this class places no size limit
		/// on Data.
		/// </summary>
		[Column("bData", TypeName = "varbinary")]
		public virtual System.Byte[] Data
		{
			get { return Get(_data, "Data"); }
			set { Set(ref _data, value, "Data"); }
		}

		[Column("dFileErstelltUtc", TypeName = "datetime2")]
		public virtual System.DateTime? FileErstelltUtc
		{
			get { return Get(_fileErstelltUtc, "FileErstelltUtc"); }
			set { Set(ref _fileErstelltUtc, value, "FileErstelltUtc"); }
		}

		/// <summary>
		/// FileName takes up to 250 characters, the longest string column of this entity.
		/// </summary>
		[Column("cFileName", TypeName = "nvarchar")]
		[MaxLength(250)]
		public virtual string FileName
		{
			get { return Get(_fileName, "FileName"); }
			set { Set(ref _fileName, value, "FileName"); }
		}

		/// <summary>
		/// Ignores null and unrelated item types, then hands off to the typed overload.
		/// </summary>
		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as VcsLiteUploadEntityBase;
				if (entity != null)
				{
					CopyTo(entity);
				}
			}
		}

		/// <summary>
		/// Assigns backing fields directly, so Set is never called on the target during the copy.
		/// </summary>
		protected virtual void CopyTo(VcsLiteUploadEntityBase entity)
		{
			entity._vcsLiteUploadQueueId = _vcsLiteUploadQueueId;
			entity._externerBelegId = _externerBelegId;
			entity._belegtyp = _belegtyp;
			entity._belegnummer = _belegnummer;
			entity._bezugsbelegnummer = _bezugsbelegnummer;
			entity._orderId = _orderId;
			entity._shippingID = _shippingID;
			entity._transactionId = _transactionId;
			entity._userId = _userId;
			entity._uploadVersuche = _uploadVersuche;
			entity._status = _status;
			entity._fileId = _fileId;
			// Only the array reference is copied, so source and target share the same bytes, and
			// changing the contents through one changes both.
			entity._data = _data;
			entity._fileErstelltUtc = _fileErstelltUtc;
			entity._fileName = _fileName;
		}

		public VcsLiteUploadEntityBase() : base() { }
	}
}
