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
    /// Entity base for table/view 'tRechnungLieferscheinPosition'.
    /// This entity is usually not read-only (depending on the table structure).
    /// You may want to use the class RechnungLieferscheinPositionEntity instead of this one.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [Table("tRechnungLieferscheinPosition", Schema = "Rechnung")]
    [DebuggerNonUserCode]
    public class RechnungLieferscheinPositionEntityBase: EntityBase
    {
        protected int _rechnungPositionId;
        protected int _lieferscheinPositionId;
        protected decimal _anzahlAufRechnung;

        
        /// <summary>
        /// Database column: kRechnungPosition, Data type: int
        /// </summary>
        [Column("kRechnungPosition", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int RechnungPositionId
        {
            get { return Get(_rechnungPositionId); }
            set { Set(ref _rechnungPositionId, value); }
        }

        /// <summary>
        /// Database column: kLieferscheinPosition, Data type: int
        /// </summary>
        [Column("kLieferscheinPosition", TypeName = "int")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public virtual int LieferscheinPositionId
        {
            get { return Get(_lieferscheinPositionId); }
            set { Set(ref _lieferscheinPositionId, value); }
        }

        /// <summary>
        /// Database column: fAnzahlAufRechnung, Data type: decimal
        /// </summary>
        [Column("fAnzahlAufRechnung", TypeName = "decimal")]
        public virtual decimal AnzahlAufRechnung
        {
            get { return Get(_anzahlAufRechnung); }
            set { Set(ref _anzahlAufRechnung, value); }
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

            if (item is RechnungLieferscheinPositionEntityBase base1)
            {
                CopyTo(base1);
            }
        }

        /// <summary>
        /// Copies all entity properties of this instance to another instance
        /// </summary>
        /// <param name="entity">Entity to copy the values to</param>
        protected virtual void CopyTo(RechnungLieferscheinPositionEntityBase entity)
        {
            entity._rechnungPositionId = _rechnungPositionId;
            entity._lieferscheinPositionId = _lieferscheinPositionId;
            entity._anzahlAufRechnung = _anzahlAufRechnung;
        }

        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint
                PK_Rechnung_tRechnungLieferscheinPosition = new PrimaryKeyConstraint("PK_Rechnung_tRechnungLieferscheinPosition", new string[] {"kRechnungPosition", "kLieferscheinPosition"});
        }
    }
}
