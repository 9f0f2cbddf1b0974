using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using CYLATRO.Shared;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Entity base for table/view 'tRechnungPositionEigenschaft'.
    /// This entity is usually not read-only (depending on the table structure).
    /// You may want to use the class RechnungPositionEigenschaftEntity instead of this one.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [Table("tRechnungPositionEigenschaft", Schema = "Rechnung")]
    [DebuggerNonUserCode]
    public class RechnungPositionEigenschaftEntityBase: EntityBase
    {
        protected int _id;
        protected int? _eigenschaftWertId;
        protected int _rechnungPositionId;
        protected int? _eigenschaftId;
        protected decimal _aufpreisNetto;
        protected decimal _zusatzgewicht;
        protected string _wert;
        protected string _name;

        
        /// <summary>
        /// Database column: kRechnungPositionEigenschaft, Data type: int
        /// </summary>
        [Column("kRechnungPositionEigenschaft", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public virtual int Id
        {
            get { return Get(_id); }
            set { Set(ref _id, value); }
        }

        /// <summary>
        /// Database column: kEigenschaftWert, Data type: int
        /// </summary>
        [Column("kEigenschaftWert", TypeName = "int")]
        public virtual int? EigenschaftWertId
        {
            get { return Get(_eigenschaftWertId); }
            set { Set(ref _eigenschaftWertId, value); }
        }

        /// <summary>
        /// Database column: kRechnungPosition, Data type: int
        /// </summary>
        [Column("kRechnungPosition", TypeName = "int")]
        public virtual int RechnungPositionId
        {
            get { return Get(_rechnungPositionId); }
            set { Set(ref _rechnungPositionId, value); }
        }

        /// <summary>
        /// Database column: kEigenschaft, Data type: int
        /// </summary>
        [Column("kEigenschaft", TypeName = "int")]
        public virtual int? EigenschaftId
        {
            get { return Get(_eigenschaftId); }
            set { Set(ref _eigenschaftId, value); }
        }

        /// <summary>
        /// Database column: fAufpreisNetto, Data type: decimal
        /// </summary>
        [Column("fAufpreisNetto", TypeName = "decimal")]
        public virtual decimal AufpreisNetto
        {
            get { return Get(_aufpreisNetto); }
            set { Set(ref _aufpreisNetto, value); }
        }

        /// <summary>
        /// Database column: fZusatzgewicht, Data type: decimal
        /// </summary>
        [Column("fZusatzgewicht", TypeName = "decimal")]
        public virtual decimal Zusatzgewicht
        {
            get { return Get(_zusatzgewicht); }
            set { Set(ref _zusatzgewicht, value); }
        }

        /// <summary>
        /// Database column: cWert, Data type: nvarchar
        /// </summary>
        [Column("cWert", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Wert
        {
            get { return Get(_wert); }
            set { Set(ref _wert, value); }
        }

        /// <summary>
        /// Database column: cName, Data type: nvarchar
        /// </summary>
        [Column("cName", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Name
        {
            get { return Get(_name); }
            set { Set(ref _name, value); }
        }

        /// <summary>
        /// Copies all entity properties of this instance to another instance
        /// </summary>
        /// <param name="item">Entity to copy the values to</param>
        protected override void CopyTo(EntityBase item)
        {
            if (item == null)
            {
                return;
            }

            if (item is RechnungPositionEigenschaftEntityBase base1)
            {
                CopyTo(base1);
            }
        }

        /// <summary>
        /// Copies all entity properties of this instance to another instance
        /// </summary>
        /// <param name="entity">Entity to copy the values to</param>
        protected virtual void CopyTo(RechnungPositionEigenschaftEntityBase entity)
        {
            entity._id = _id;
            entity._eigenschaftWertId = _eigenschaftWertId;
            entity._rechnungPositionId = _rechnungPositionId;
            entity._eigenschaftId = _eigenschaftId;
            entity._aufpreisNetto = _aufpreisNetto;
            entity._zusatzgewicht = _zusatzgewicht;
            entity._wert = _wert;
            entity._name = _name;
        }

        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint
                PK_Rechnung_tRechnungPositionEigenschaft = new PrimaryKeyConstraint("PK_Rechnung_tRechnungPositionEigenschaft", new string[] {"kRechnungPositionEigenschaft"});
        }
    }
}
