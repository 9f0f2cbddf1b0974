namespace CYLATRO.Database.Entities.Amazon
{
	using System;
	using CYLATRO.Database.Structure;
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DBOCNG.Program", "1.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.ComponentModel.DataAnnotations.Schema.TableAttribute("tVcsLiteUploadQueue", Schema="Amazon")]
	public class VcsLiteUploadQueueEntityBase : EntityBase
	{
		
		protected int _id;
		
		protected byte _belegtyp;
		
		protected string _belegnummer;
		
		protected string _orderId;
		
		protected string _shippingID;
		
		protected string _transactionId;
		
		protected int _userId;
		
		protected int _ausgabeVersuche;
		
		protected int _uploadVersuche;
		
		protected byte _status;
		
		protected DateTime _erstelltUtc;
		
		protected DateTime _belegdatum;
		
		protected DateTime? _ausgabeGestartetUtc;
		
		protected DateTime? _ausgabeBeendetUtc;
		
		protected DateTime? _uploadErfolgtUtc;
		
		protected string _meldung;
		
		protected int _externerBelegId;
		
		protected string _bezugsbelegnummer;

		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kVcsLiteUploadQueue", TypeName="int")]
		[global::System.ComponentModel.DataAnnotations.KeyAttribute()]
		[global::System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
		public virtual int Id
		{
			get { return Get(_id, "Id"); }
			set { Set(ref _id, value, "Id"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nBelegtyp", TypeName="tinyint")]
		public virtual byte Belegtyp
		{
			get { return Get(_belegtyp, "Belegtyp"); }
			set { Set(ref _belegtyp, value, "Belegtyp"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cBelegnummer", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
		public virtual string Belegnummer
		{
			get { return Get(_belegnummer, "Belegnummer"); }
			set { Set(ref _belegnummer, value, "Belegnummer"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cOrderId", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(30)]
		public virtual string OrderId
		{
			get { return Get(_orderId, "OrderId"); }
			set { Set(ref _orderId, value, "OrderId"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cShippingID", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
		public virtual string ShippingID
		{
			get { return Get(_shippingID, "ShippingID"); }
			set { Set(ref _shippingID, value, "ShippingID"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cTransactionId", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
		public virtual string TransactionId
		{
			get { return Get(_transactionId, "TransactionId"); }
			set { Set(ref _transactionId, value, "TransactionId"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kUser", TypeName="int")]
		public virtual int UserId
		{
			get { return Get(_userId, "UserId"); }
			set { Set(ref _userId, value, "UserId"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nAusgabeVersuche", TypeName="int")]
		public virtual int AusgabeVersuche
		{
			get { return Get(_ausgabeVersuche, "AusgabeVersuche"); }
			set { Set(ref _ausgabeVersuche, value, "AusgabeVersuche"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nUploadVersuche", TypeName="int")]
		public virtual int UploadVersuche
		{
			get { return Get(_uploadVersuche, "UploadVersuche"); }
			set { Set(ref _uploadVersuche, value, "UploadVersuche"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("nStatus", TypeName="tinyint")]
		public virtual byte Status
		{
			get { return Get(_status, "Status"); }
			set { Set(ref _status, value, "Status"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dErstelltUtc", TypeName="datetime2")]
		public virtual DateTime ErstelltUtc
		{
			get { return Get(_erstelltUtc, "ErstelltUtc"); }
			set { Set(ref _erstelltUtc, value, "ErstelltUtc"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dBelegdatum", TypeName="datetime2")]
		public virtual DateTime Belegdatum
		{
			get { return Get(_belegdatum, "Belegdatum"); }
			set { Set(ref _belegdatum, value, "Belegdatum"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dAusgabeGestartetUtc", TypeName="datetime2")]
		public virtual DateTime? AusgabeGestartetUtc
		{
			get { return Get(_ausgabeGestartetUtc, "AusgabeGestartetUtc"); }
			set { Set(ref _ausgabeGestartetUtc, value, "AusgabeGestartetUtc"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dAusgabeBeendetUtc", TypeName="datetime2")]
		public virtual DateTime? AusgabeBeendetUtc
		{
			get { return Get(_ausgabeBeendetUtc, "AusgabeBeendetUtc"); }
			set { Set(ref _ausgabeBeendetUtc, value, "AusgabeBeendetUtc"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("dUploadErfolgtUtc", TypeName="datetime2")]
		public virtual DateTime? UploadErfolgtUtc
		{
			get { return Get(_uploadErfolgtUtc, "UploadErfolgtUtc"); }
			set { Set(ref _uploadErfolgtUtc, value, "UploadErfolgtUtc"); }
		}
		
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cMeldung", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(4000)]
		public virtual string Meldung
		{
			get { return Get(_meldung, "Meldung"); }
			set { Set(ref _meldung, value, "Meldung"); }
		}
		
		[global::System.ComponentModel.DescriptionAttribute("Verweis auf Rechnung.tExternerBeleg.kExternerBeleg")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("kExternerBeleg", TypeName="int")]
		public virtual int ExternerBelegId
		{
			get { return Get(_externerBelegId, "ExternerBelegId"); }
			set { Set(ref _externerBelegId, value, "ExternerBelegId"); }
		}
		
		[global::System.ComponentModel.DescriptionAttribute("Bezugsbelegnummer, z.B. Rechnungsnr zu einer Gutschrift")]
		[global::System.ComponentModel.DataAnnotations.Schema.ColumnAttribute("cBezugsbelegnummer", TypeName="nvarchar")]
		[global::System.ComponentModel.DataAnnotations.MaxLengthAttribute(50)]
		public virtual string Bezugsbelegnummer
		{
			get { return Get(_bezugsbelegnummer, "Bezugsbelegnummer"); }
			set { Set(ref _bezugsbelegnummer, value, "Bezugsbelegnummer"); }
		}
		
		protected override void CopyTo(EntityBase item)
		{
			if (item == null)
			{
				return;
			}
			VcsLiteUploadQueueEntityBase entity = item as VcsLiteUploadQueueEntityBase;
			if (entity == null)
			{
				return;
			}
			CopyTo(entity);
		}
		
		protected virtual void CopyTo(VcsLiteUploadQueueEntityBase entity)
		{
			entity._id = _id;
			entity._belegtyp = _belegtyp;
			entity._belegnummer = _belegnummer;
			entity._orderId = _orderId;
			entity._shippingID = _shippingID;
			entity._transactionId = _transactionId;
			entity._userId = _userId;
			entity._ausgabeVersuche = _ausgabeVersuche;
			entity._uploadVersuche = _uploadVersuche;
			entity._status = _status;
			entity._erstelltUtc = _erstelltUtc;
			entity._belegdatum = _belegdatum;
			entity._ausgabeGestartetUtc = _ausgabeGestartetUtc;
			entity._ausgabeBeendetUtc = _ausgabeBeendetUtc;
			entity._uploadErfolgtUtc = _uploadErfolgtUtc;
			entity._meldung = _meldung;
			entity._externerBelegId = _externerBelegId;
			entity._bezugsbelegnummer = _bezugsbelegnummer;
		}
		
		public static class Constraints
		{
			
			public static readonly PrimaryKeyConstraint PK_Amazon_tVcsLiteUploadQueue = new PrimaryKeyConstraint("PK_Amazon_tVcsLiteUploadQueue", "kVcsLiteUploadQueue");
		}
	}
}
