using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq.Expressions;
using System.CodeDom.Compiler;

using CYLATRO.Domain.Base;

using CYLATRO.Database.Structure;

namespace CYLATRO.Database.Entities.Amazon
{
    [Table("tVcsUploadDataQueue", Schema="Amazon")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public partial class VcsUploadDataQueueEntityBase : EntityBase
    {
        
        public static class Constraints
        {
            
            public static readonly PrimaryKeyConstraint PK_Amazon_tVcsUploadDataQueue =
              new PrimaryKeyConstraint("PK_Amazon_tVcsUploadDataQueue", "kVcsUploadDataQueue");
        }
        
        protected int _id;
        protected int? _rechnungId;
        protected int? _gutschriftId;
        protected string _shippingID;
        protected int? _versuche;
        protected byte _typ;
        protected int _userId;
        protected string _transactionId;
        
        [Column("kVcsUploadDataQueue", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int Id
        {
            get { return this.Get<int>(this._id); }
            set { this.Set<int>(ref this._id, value); }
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
        
        [Column("cShippingID", TypeName="nvarchar")]
        [MaxLength(50)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual string ShippingID
        {
            get { return this.Get<string>(this._shippingID); }
            set { this.Set<string>(ref this._shippingID, value); }
        }
        
        [Column("nVersuche", TypeName="int")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int? Versuche
        {
            get { return this.Get<int?>(this._versuche); }
            set { this.Set<int?>(ref this._versuche, value); }
        }
        
        [Column("nTyp", TypeName="tinyint")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual byte Typ
        {
            get { return this.Get<byte>(this._typ); }
            set { this.Set<byte>(ref this._typ, value); }
        }
        
        [Column("kUser", TypeName="int")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int UserId
        {
            get { return this.Get<int>(this._userId); }
            set { this.Set<int>(ref this._userId, value); }
        }
        
        [Column("cTransactionId", TypeName="nvarchar")]
        [MaxLength(50)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual string TransactionId
        {
            get { return this.Get<string>(this._transactionId); }
            set { this.Set<string>(ref this._transactionId, value); }
        }
        
        protected override void CopyTo(EntityBase item)
        {
            if( item != null)
            {
                VcsUploadDataQueueEntityBase entity =
					item as VcsUploadDataQueueEntityBase;
                if( entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        
        protected virtual void CopyTo(VcsUploadDataQueueEntityBase entity)
        {
            entity._id = this._id;
            entity._rechnungId = this._rechnungId;
            entity._gutschriftId = this._gutschriftId;
            entity._shippingID = this._shippingID;
            entity._versuche = this._versuche;
            entity._typ = this._typ;
            entity._userId = this._userId;
            entity._transactionId = this._transactionId;
        }
    }
}
