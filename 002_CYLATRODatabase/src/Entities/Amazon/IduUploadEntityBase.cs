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
    [Table("vIduUpload", Schema="Amazon")]
    [DebuggerNonUserCode()]
    [Description("IDU PDFs für den Upload")]
    public class IduUploadEntityBase : CYLATRO.Database.Entities.EntityBase
    {
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="IduUploadEntityBase"/> Klasse.
        /// </summary>		
        public IduUploadEntityBase() 
        { 
        }
        #endregion

        #region Properties
        protected Int32 _iduUploadQueueId;
        /// <summary>
        /// Returns or Sets the IduUploadQueueId
        /// </summary>
        [Column("kIduUploadQueue", TypeName = "int")]
        
        public virtual Int32 IduUploadQueueId
        {
            get { return Get(_iduUploadQueueId); }
            set { Set(ref _iduUploadQueueId, value); }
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
        
                
        protected String _bezugsbelegnummer;
        /// <summary>
        /// Returns the Bezugsbelegnummer
        /// </summary>
        [Column("cBezugsbelegnummer", TypeName = "nvarchar")]
        [MaxLength(50)]
        
        public virtual String Bezugsbelegnummer
        {
            get { return Get(_bezugsbelegnummer); }
            set { Set(ref _bezugsbelegnummer, value); }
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
        
        protected Nullable<Int32> _fileId;
        /// <summary>
        /// Returns or Sets the FileId
        /// </summary>
        [Column("kFile", TypeName = "int")]
        
        public virtual Nullable<Int32> FileId
        {
            get { return Get(_fileId); }
            set { Set(ref _fileId, value); }
        }
        
        protected Byte[] _data;
        /// <summary>
        /// Returns or Sets the Data
        /// </summary>
        [Column("bData", TypeName = "varbinary")]
        
        public virtual Byte[] Data
        {
            get { return Get(_data); }
            set { Set(ref _data, value); }
        }
        
        protected Nullable<DateTime> _fileErstelltUtc;
        /// <summary>
        /// Returns or Sets the FileErstelltUtc
        /// </summary>
        [Column("dFileErstelltUtc", TypeName = "datetime2")]
        
        public virtual Nullable<DateTime> FileErstelltUtc
        {
            get { return Get(_fileErstelltUtc); }
            set { Set(ref _fileErstelltUtc, value); }
        }
        
                
        protected String _fileName;
        /// <summary>
        /// Returns the FileName
        /// </summary>
        [Column("cFileName", TypeName = "nvarchar")]
        [MaxLength(250)]
        
        public virtual String FileName
        {
            get { return Get(_fileName); }
            set { Set(ref _fileName, value); }
        }
        #endregion
        
        protected override void CopyTo(CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entity = item as IduUploadEntityBase;
                if(entity != null)
                    CopyTo(entity);
            }
        }
        
        protected virtual void CopyTo(IduUploadEntityBase entity)
        {
            entity._iduUploadQueueId = _iduUploadQueueId;
            entity._belegId = _belegId;
            entity._belegtyp = _belegtyp;
            entity._belegnummer = _belegnummer;
            entity._bezugsbelegnummer = _bezugsbelegnummer;
            entity._orderId = _orderId;
            entity._userId = _userId;
            entity._uploadVersuche = _uploadVersuche;
            entity._status = _status;
            entity._fileId = _fileId;
            entity._data = _data;
            entity._fileErstelltUtc = _fileErstelltUtc;
            entity._fileName = _fileName;
        }
    }
}
