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
    [Table("tVcsSelfInvoicePosMapping", Schema="Amazon")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode()]
    public partial class VcsSelfInvoicePosMappingEntityBase : EntityBase
    {
        
        public static class Constraints
        {
            
            public static readonly PrimaryKeyConstraint PK_Amazon_tVcsSelfInvoicePosMapping =
              new PrimaryKeyConstraint("PK_Amazon_tVcsSelfInvoicePosMapping", "kAmazonBestellungPos", "kBestellPos", "kVCSData");
        }
        
        protected int _amazonBestellungPosId;
        protected int _bestellPosId;
        protected int _vCSDataId;
        protected decimal _quantity;
        
        [Column("kAmazonBestellungPos", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int AmazonBestellungPosId
        {
            get { return this.Get<int>(this._amazonBestellungPosId); }
            set { this.Set<int>(ref this._amazonBestellungPosId, value); }
        }
        
        [Column("kBestellPos", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int BestellPosId
        {
            get { return this.Get<int>(this._bestellPosId); }
            set { this.Set<int>(ref this._bestellPosId, value); }
        }
        
        [Column("kVCSData", TypeName="int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual int VCSDataId
        {
            get { return this.Get<int>(this._vCSDataId); }
            set { this.Set<int>(ref this._vCSDataId, value); }
        }
        
        [Column("nQuantity", TypeName="decimal")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public virtual decimal Quantity
        {
            get { return this.Get<decimal>(this._quantity); }
            set { this.Set<decimal>(ref this._quantity, value); }
        }
        
        protected override void CopyTo(EntityBase item)
        {
            if( item != null)
            {
                VcsSelfInvoicePosMappingEntityBase entity =
					item as VcsSelfInvoicePosMappingEntityBase;
                if( entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        
        protected virtual void CopyTo(VcsSelfInvoicePosMappingEntityBase entity)
        {
            entity._amazonBestellungPosId = this._amazonBestellungPosId;
            entity._bestellPosId = this._bestellPosId;
            entity._vCSDataId = this._vCSDataId;
            entity._quantity = this._quantity;
        }
    }
}
