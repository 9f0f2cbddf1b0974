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
    /// Class RechnungPositionTeilmengenEntityBase. Represents the Rechnung.tRechnungPositionTeilmengen view
    /// </summary>
	[Table("tRechnungPositionTeilmengen", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungPositionTeilmengenEntityBase : EntityBase
	{
	    /// <summary>
	    /// Defines the constraints of this entity
	    /// </summary>
	    public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungPositionTeilmengen = new PrimaryKeyConstraint("PK_Rechnung_tRechnungPositionTeilmengen", "kRechnungPosition");
		}

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungPositionId"/>
        /// </summary>
        protected int _rechnungPositionId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="LagerFactor"/>
        /// </summary>
        protected decimal _lagerFactor;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="DefinitionId"/>
        /// </summary>
        protected int _definitionId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="PreisFactor"/>
        /// </summary>
        protected decimal _preisFactor;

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
        /// Gets the LagerFactor. Maps to column fLagerFactor (decimal)
        /// </summary>
        [Column("fLagerFactor", TypeName = "decimal")]
		public virtual decimal LagerFactor
        {
            get => Get(_lagerFactor);
			set => Set(ref _lagerFactor, value);
		}

		/// <summary>
        /// Gets the DefinitionId. Maps to column kDefinition (int)
        /// </summary>
        [Column("kDefinition", TypeName = "int")]
		public virtual int DefinitionId
        {
            get => Get(_definitionId);
			set => Set(ref _definitionId, value);
		}

		/// <summary>
        /// Gets the PreisFactor. Maps to column fPreisFactor (decimal)
        /// </summary>
        [Column("fPreisFactor", TypeName = "decimal")]
		public virtual decimal PreisFactor
        {
            get => Get(_preisFactor);
			set => Set(ref _preisFactor, value);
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

            if(item is RechnungPositionTeilmengenEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungPositionTeilmengenEntityBase entity)
        {
            entity._rechnungPositionId = _rechnungPositionId;
            entity._lagerFactor = _lagerFactor;
            entity._definitionId = _definitionId;
            entity._preisFactor = _preisFactor;
        }
	}
}
