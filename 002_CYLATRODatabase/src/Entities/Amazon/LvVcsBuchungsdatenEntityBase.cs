using System;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Amazon
{
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [Table("lvVcsBuchungsdaten", Schema="Amazon")]
    [DebuggerNonUserCode()]
    public class LvVcsBuchungsdatenEntityBase : CYLATRO.Database.Entities.EntityBase
    {
        #region Default
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="LvVcsBuchungsdatenEntityBase"/> Klasse.
        /// </summary>		
        public LvVcsBuchungsdatenEntityBase() 
        { 
        }
        #endregion
        #region Properties
        protected String _vATInvoiceNumber;
        /// <summary>
        /// Returns the VATInvoiceNumber
        /// </summary>
        [Column("VATInvoiceNumber", TypeName = "nvarchar")]
        [MaxLength(100)]
        
        public virtual String VATInvoiceNumber
        {
            get { return Get(_vATInvoiceNumber); }
            set { Set(ref _vATInvoiceNumber, value); }
        }
        
                
        protected String _orderID;
        /// <summary>
        /// Returns the OrderID
        /// </summary>
        [Column("OrderID", TypeName = "nvarchar")]
        [MaxLength(30)]
        
        public virtual String OrderID
        {
            get { return Get(_orderID); }
            set { Set(ref _orderID, value); }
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
        
        protected Nullable<DateTime> _shipmentDate;
        /// <summary>
        /// Returns or Sets the ShipmentDate
        /// </summary>
        [Column("ShipmentDate", TypeName = "date")]
        
        public virtual Nullable<DateTime> ShipmentDate
        {
            get { return Get(_shipmentDate); }
            set { Set(ref _shipmentDate, value); }
        }
        #endregion
        
        protected override void CopyTo(CYLATRO.Database.Entities.EntityBase item)
        {
            if(item != null)
            {
                var entity = item as LvVcsBuchungsdatenEntityBase;
                if(entity != null)
                    CopyTo(entity);
            }
        }
        
        protected virtual void CopyTo(LvVcsBuchungsdatenEntityBase entity)
        {
            entity._vATInvoiceNumber = _vATInvoiceNumber;
            entity._orderID = _orderID;
            entity._userId = _userId;
            entity._shipmentDate = _shipmentDate;
        }
    }
}
