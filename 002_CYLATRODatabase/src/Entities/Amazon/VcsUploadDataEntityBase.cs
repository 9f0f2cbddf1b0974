using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using CYLATRO.Domain.Base;

using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Amazon
{
    [Table("tVcsUploadData", Schema="Amazon")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public partial class VcsUploadDataEntityBase : EntityBase
    {
        
        public static class Constraints
        {
            
            public static readonly PrimaryKeyConstraint PK_Amazon_tVcsUploadData =
              new PrimaryKeyConstraint("PK_Amazon_tVcsUploadData", "kVcsUploadData");
        }
        
        protected int _id;
        protected byte[] _data;
        protected int _benutzerId;
        protected int? _rechnungId;
        protected int? _gutschriftId;
        protected DateTime _erstellDatum;
        protected string _fileHash;
        protected string _fileName;
        protected int _fileSizeKB;
        protected byte _status;
        
        [Column("kVcsUploadData", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int Id
        {
            get { return this.Get<int>(this._id); }
            set { this.Set<int>(ref this._id, value); }
        }
        
        [Column("bData", TypeName="varbinary")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual byte[] Data
        {
            get { return this.Get<byte[]>(this._data); }
            set { this.Set<byte[]>(ref this._data, value); }
        }
        
        [Column("kBenutzer", TypeName="int")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int BenutzerId
        {
            get { return this.Get<int>(this._benutzerId); }
            set { this.Set<int>(ref this._benutzerId, value); }
        }
        
        [Column("kRechnung", TypeName="int")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int? RechnungId
        {
            get { return this.Get<int?>(this._rechnungId); }
            set { this.Set<int?>(ref this._rechnungId, value); }
        }
        
        [Column("kGutschrift", TypeName="int")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int? GutschriftId
        {
            get { return this.Get<int?>(this._gutschriftId); }
            set { this.Set<int?>(ref this._gutschriftId, value); }
        }
        
        [Column("dErstellDatum", TypeName="datetime")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual DateTime ErstellDatum
        {
            get { return this.Get<DateTime>(this._erstellDatum); }
            set { this.Set<DateTime>(ref this._erstellDatum, value); }
        }
        
        [Column("cFileHash", TypeName="nvarchar")]
        [MaxLength(255)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual string FileHash
        {
            get { return this.Get<string>(this._fileHash); }
            set { this.Set<string>(ref this._fileHash, value); }
        }
        
        [Column("cFileName", TypeName="nvarchar")]
        [MaxLength(255)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual string FileName
        {
            get { return this.Get<string>(this._fileName); }
            set { this.Set<string>(ref this._fileName, value); }
        }
        
        [Column("nFileSizeKB", TypeName="int")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int FileSizeKB
        {
            get { return this.Get<int>(this._fileSizeKB); }
            set { this.Set<int>(ref this._fileSizeKB, value); }
        }
        
        [Description("0 = In Erzeugung, 1 = Erzeugt")]
        [Column("nStatus", TypeName="tinyint")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual byte Status
        {
            get { return this.Get<byte>(this._status); }
            set { this.Set<byte>(ref this._status, value); }
        }
        
        protected override void CopyTo(EntityBase item)
        {
            if( item != null)
            {
                VcsUploadDataEntityBase entity =
					item as VcsUploadDataEntityBase;
                if( entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        
        protected virtual void CopyTo(VcsUploadDataEntityBase entity)
        {
            entity._id = this._id;
            entity._data = this._data;
            entity._benutzerId = this._benutzerId;
            entity._rechnungId = this._rechnungId;
            entity._gutschriftId = this._gutschriftId;
            entity._erstellDatum = this._erstellDatum;
            entity._fileHash = this._fileHash;
            entity._fileName = this._fileName;
            entity._fileSizeKB = this._fileSizeKB;
            entity._status = this._status;
        }
    }
}
