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
    /// Entity base for table/view 'tRechnungPositionEckdaten'.
    /// This entity is usually not read-only (depending on the table structure).
    /// You may want to use the class RechnungPositionEckdatenEntity instead of this one.
    /// </summary>
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [Table("tRechnungPositionEckdaten", Schema = "Rechnung")]
    [DebuggerNonUserCode]
    public class RechnungPositionEckdatenEntityBase: EntityBase
    {
        protected int _rechnungPositionId;
        protected decimal _vKBrutto;
        protected decimal _vKBruttoGesamt;
        protected decimal _vKNettoGesamt;
        protected decimal _mwStBetrag;
        protected decimal _rabattbetrag;
        protected decimal? _gewichtGesamt;
        protected decimal? _versandgewichtGesamt;

        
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
        /// Database column: fVKBrutto, Data type: decimal
        /// </summary>
        [Column("fVKBrutto", TypeName = "decimal")]
        public virtual decimal VKBrutto
        {
            get { return Get(_vKBrutto); }
            set { Set(ref _vKBrutto, value); }
        }

        /// <summary>
        /// Database column: fVKBruttoGesamt, Data type: decimal
        /// </summary>
        [Column("fVKBruttoGesamt", TypeName = "decimal")]
        public virtual decimal VKBruttoGesamt
        {
            get { return Get(_vKBruttoGesamt); }
            set { Set(ref _vKBruttoGesamt, value); }
        }

        /// <summary>
        /// Database column: fVKNettoGesamt, Data type: decimal
        /// </summary>
        [Column("fVKNettoGesamt", TypeName = "decimal")]
        public virtual decimal VKNettoGesamt
        {
            get { return Get(_vKNettoGesamt); }
            set { Set(ref _vKNettoGesamt, value); }
        }

        /// <summary>
        /// Database column: fMwStBetrag, Data type: decimal
        /// </summary>
        [Column("fMwStBetrag", TypeName = "decimal")]
        public virtual decimal MwStBetrag
        {
            get { return Get(_mwStBetrag); }
            set { Set(ref _mwStBetrag, value); }
        }

        /// <summary>
        /// Database column: fRabattbetrag, Data type: decimal
        /// </summary>
        [Column("fRabattbetrag", TypeName = "decimal")]
        public virtual decimal Rabattbetrag
        {
            get { return Get(_rabattbetrag); }
            set { Set(ref _rabattbetrag, value); }
        }

        /// <summary>
        /// Database column: fGewichtGesamt, Data type: decimal
        /// </summary>
        [Column("fGewichtGesamt", TypeName = "decimal")]
        public virtual decimal? GewichtGesamt
        {
            get { return Get(_gewichtGesamt); }
            set { Set(ref _gewichtGesamt, value); }
        }

        /// <summary>
        /// Database column: fVersandgewichtGesamt, Data type: decimal
        /// </summary>
        [Column("fVersandgewichtGesamt", TypeName = "decimal")]
        public virtual decimal? VersandgewichtGesamt
        {
            get { return Get(_versandgewichtGesamt); }
            set { Set(ref _versandgewichtGesamt, value); }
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

            if (item is RechnungPositionEckdatenEntityBase base1)
            {
                CopyTo(base1);
            }
        }

        /// <summary>
        /// Copies all entity properties of this instance to another instance
        /// </summary>
        /// <param name="entity">Entity to copy the values to</param>
        protected virtual void CopyTo(RechnungPositionEckdatenEntityBase entity)
        {
            entity._rechnungPositionId = _rechnungPositionId;
            entity._vKBrutto = _vKBrutto;
            entity._vKBruttoGesamt = _vKBruttoGesamt;
            entity._vKNettoGesamt = _vKNettoGesamt;
            entity._mwStBetrag = _mwStBetrag;
            entity._rabattbetrag = _rabattbetrag;
            entity._gewichtGesamt = _gewichtGesamt;
            entity._versandgewichtGesamt = _versandgewichtGesamt;
        }

        public static class Constraints
        {
            public static readonly PrimaryKeyConstraint
                PK_Rechnung_tRechnungPositionEckdaten = new PrimaryKeyConstraint("PK_Rechnung_tRechnungPositionEckdaten", new string[] {"kRechnungPosition"});
        }
    }
}
