using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace CYLATRO.Database.Entities.Rechnung
{
    /// <summary>
    /// Class RechnungPositionTeilmengenKonfigurationEntityBase. Represents the Rechnung.tRechnungPositionTeilmengenKonfiguration view
    /// </summary>
	[Table("tRechnungPositionTeilmengenKonfiguration", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungPositionTeilmengenKonfigurationEntityBase : EntityBase
	{
	    /// <summary>
	    /// Defines the constraints of this entity
	    /// </summary>
	    public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungPositionTeilmengenKonfiguration = new PrimaryKeyConstraint("PK_Rechnung_tRechnungPositionTeilmengenKonfiguration", "kRechnungPosition", "kDimension");
		}

		/// <summary>
        /// Protected field, which contains the original value of <see cref="DimensionId"/>
        /// </summary>
        protected int _dimensionId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungPositionId"/>
        /// </summary>
        protected int _rechnungPositionId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Value"/>
        /// </summary>
        protected decimal _value;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="GroundValue"/>
        /// </summary>
        protected decimal _groundValue;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="MassEinheitId"/>
        /// </summary>
        protected int? _massEinheitId;

		/// <summary>
        /// Gets the DimensionId. Maps to column kDimension (int)
        /// </summary>
        [Column("kDimension", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int DimensionId
        {
            get => Get(_dimensionId);
			set => Set(ref _dimensionId, value);
		}

		/// <summary>
        /// Gets the RechnungPositionId. Maps to column kRechnungPosition (int)
        /// </summary>
        [Column("kRechnungPosition", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int RechnungPositionId
        {
            get => Get(_rechnungPositionId);
			set => Set(ref _rechnungPositionId, value);
		}

		/// <summary>
        /// Gets the Value. Maps to column fValue (decimal)
        /// </summary>
        [Column("fValue", TypeName = "decimal")]
		public virtual decimal Value
        {
            get => Get(_value);
			set => Set(ref _value, value);
		}

		/// <summary>
        /// Gets the GroundValue. Maps to column fGroundValue (decimal)
        /// </summary>
        [Column("fGroundValue", TypeName = "decimal")]
		public virtual decimal GroundValue
        {
            get => Get(_groundValue);
			set => Set(ref _groundValue, value);
		}

		/// <summary>
        /// Gets the MassEinheitId. Maps to column kMassEinheit (int)
        /// </summary>
        [Column("kMassEinheit", TypeName = "int")]
		public virtual int? MassEinheitId
        {
            get => Get(_massEinheitId);
			set => Set(ref _massEinheitId, value);
		}

		/// <summary>
		/// Copies all properties to the given entity <paramref name="item"/>
		/// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="item"/> will be used when saved
		/// </summary>
		/// <param name="item">the entity to copy all properties to</param>
		protected override void CopyTo(EntityBase item)
        {
            if(item == null)
                return;

            if(item is RechnungPositionTeilmengenKonfigurationEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungPositionTeilmengenKonfigurationEntityBase entity)
        {
            entity._dimensionId = _dimensionId;
            entity._rechnungPositionId = _rechnungPositionId;
            entity._value = _value;
            entity._groundValue = _groundValue;
            entity._massEinheitId = _massEinheitId;
        }
	}
}
