using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Amazon
{
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [Table("tIduUploadQueue", Schema="Amazon")]
    [DebuggerNonUserCode()]
    public class IduUploadQueueEntityBase : CYLATRO.Database.Entities.EntityBase
    {
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="IduUploadQueueEntityBase"/> Klasse.
        /// </summary>		
        public IduUploadQueueEntityBase() 
        { 
        }
        #endregion

        #region Constraints
      	public static class Constraints 
      	{
      	    public static readonly PrimaryKeyConstraint PK_Amazon_tIduUploadQueue = new PrimaryKeyConstraint("PK_Amazon_tIduUploadQueue", "kIduUploadQueue");
      	    public static readonly UniqueConstraint UQ_Amazon_tIduUploadQueue_kBeleg_nBelegtyp = new UniqueConstraint("UQ_Amazon_tIduUploadQueue_kBeleg_nBelegtyp", "kBeleg", "nBelegtyp");
      	}
        #endregion
      	
        #region Properties
        protected Int32 _id;
        /// <summary>
        /// Returns or Sets the Id
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Column("kIduUploadQueue", TypeName = "int")]
        
        [Key()]
        public virtual Int32 Id
        {
            get { return Get(_id); }
            set { Set(ref _id, value); }
        }
        
        protected Int32 _belegId;
        /// <summary>
        /// Returns or Sets the BelegId
        /// </summary>
        [Column("kBeleg", TypeName = "int")]
        
        public virtual Int32 BelegId
        {
            get { return Get(_belegId); }
            set { Set(ref _belegId, value); }
        }
        
        protected Byte _belegtyp;
        /// <summary>
        /// Returns or Sets the Belegtyp
        /// </summary>
        [Column("nBelegtyp", TypeName = "tinyint")]
        
        public virtual Byte Belegtyp
        {
            get { return Get(_belegtyp); }
            set { Set(ref _belegtyp, value); }
        }
        
                
        protected String _orderId;
        /// <summary>
        /// Returns the OrderId
        /// </summary>
        [Column("cOrderId", TypeName = "nvarchar")]
        [MaxLength(30)]
        
        public virtual String OrderId
        {
            get { return Get(_orderId); }
            set { Set(ref _orderId, value); }
        }
        
                
        protected String _belegnummer;
        /// <summary>
        /// Returns the Belegnummer
        /// </summary>
        [Column("cBelegnummer", TypeName = "nvarchar")]
        [MaxLength(50)]
        
        public virtual String Belegnummer
        {
            get { return Get(_belegnummer); }
            set { Set(ref _belegnummer, value); }
        }
        
        protected Int32 _userId;
        /// <summary>
        /// Returns or Sets the UserId
        /// </summary>
        [Column("kUser", TypeName = "int")]
        
        public virtual Int32 UserId
        {
            get { return Get(_userId); }
            set { Set(ref _userId, value); }
        }
        
        protected Int32 _ausgabeVersuche;
        /// <summary>
        /// Returns or Sets the AusgabeVersuche
        /// </summary>
        [Column("nAusgabeVersuche", TypeName = "int")]
        
        public virtual Int32 AusgabeVersuche
        {
            get { return Get(_ausgabeVersuche); }
            set { Set(ref _ausgabeVersuche, value); }
        }
        
        protected Int32 _uploadVersuche;
        /// <summary>
        /// Returns or Sets the UploadVersuche
        /// </summary>
        [Column("nUploadVersuche", TypeName = "int")]
        
        public virtual Int32 UploadVersuche
        {
            get { return Get(_uploadVersuche); }
            set { Set(ref _uploadVersuche, value); }
        }
        
        protected Byte _status;
        /// <summary>
        /// Returns or Sets the Status
        /// </summary>
        [Column("nStatus", TypeName = "tinyint")]
        
        public virtual Byte Status
        {
            get { return Get(_status); }
            set { Set(ref _status, value); }
        }
        
        protected DateTime _erstelltUtc;
        /// <summary>
        /// Returns or Sets the ErstelltUtc
        /// </summary>
        [Column("dErstelltUtc", TypeName = "datetime2")]
        
        public virtual DateTime ErstelltUtc
        {
            get { return Get(_erstelltUtc); }
            set { Set(ref _erstelltUtc, value); }
        }
        
        protected DateTime _belegdatum;
        /// <summary>
        /// Returns or Sets the Belegdatum
        /// </summary>
        [Column("dBelegdatum", TypeName = "datetime2")]
        
        public virtual DateTime Belegdatum
        {
            get { return Get(_belegdatum); }
            set { Set(ref _belegdatum, value); }
        }
        
        protected Nullable<DateTime> _ausgabeGestartetUtc;
        /// <summary>
        /// Returns or Sets the AusgabeGestartetUtc
        /// </summary>
        [Column("dAusgabeGestartetUtc", TypeName = "datetime2")]
        
        public virtual Nullable<DateTime> AusgabeGestartetUtc
        {
            get { return Get(_ausgabeGestartetUtc); }
            set { Set(ref _ausgabeGestartetUtc, value); }
        }
        
        protected Nullable<DateTime> _ausgabeBeendetUtc;
        /// <summary>
        /// Returns or Sets the AusgabeBeendetUtc
        /// </summary>
        [Column("dAusgabeBeendetUtc", TypeName = "datetime2")]
        
        public virtual Nullable<DateTime> AusgabeBeendetUtc
        {
            get { return Get(_ausgabeBeendetUtc); }
            set { Set(ref _ausgabeBeendetUtc, value); }
        }
        
        protected Nullable<DateTime> _uploadErfolgtUtc;
        /// <summary>
        /// Returns or Sets the UploadErfolgtUtc
        /// </summary>
        [Column("dUploadErfolgtUtc", TypeName = "datetime2")]
        
        public virtual Nullable<DateTime> UploadErfolgtUtc
        {
            get { return Get(_uploadErfolgtUtc); }
            set { Set(ref _uploadErfolgtUtc, value); }
        }
        
                
        protected String _meldung;
        /// <summary>
        /// Returns the Meldung
        /// </summary>
        [Column("cMeldung", TypeName = "nvarchar")]
        [MaxLength(4000)]
        
        public virtual String Meldung
        {
            get { return Get(_meldung); }
            set { Set(ref _meldung, value); }
        }
        
                
        protected String _bezugsbelegnummer;
        /// <summary>
        /// Returns the Bezugsbelegnummer
        /// </summary>
        [Column("cBezugsbelegnummer", TypeName = "nvarchar")]
        [MaxLength(50)]
        [Description("Bezugsbelegnummer, z.B. Rechnungsnr zu einer Gutschrift")]		
        public virtual String Bezugsbelegnummer
        {
            get { return Get(_bezugsbelegnummer); }
            set { Set(ref _bezugsbelegnummer, value); }
        }
        #endregion
        
        protected override void CopyTo(CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entity = item as IduUploadQueueEntityBase;
                if(entity != null)
                    CopyTo(entity);
            }
        }
        
        protected virtual void CopyTo(IduUploadQueueEntityBase entity)
        {
            entity._id = _id;
            entity._belegId = _belegId;
            entity._belegtyp = _belegtyp;
            entity._orderId = _orderId;
            entity._belegnummer = _belegnummer;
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
            entity._bezugsbelegnummer = _bezugsbelegnummer;
        }
    }
}
