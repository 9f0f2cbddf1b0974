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
    /// Class RechnungPositionTextEntityBase. Represents the Rechnung.tRechnungPositionText view
    /// </summary>
	[Table("tRechnungPositionText", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungPositionTextEntityBase : EntityBase
	{
	    /// <summary>
	    /// Defines the constraints of this entity
	    /// </summary>
	    public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungPositionText = new PrimaryKeyConstraint("PK_Rechnung_tRechnungPositionText", "kRechnungPosition");
		}

		/// <summary>
        /// Protected field, which contains the original value of <see cref="RechnungPositionId"/>
        /// </summary>
        protected int _rechnungPositionId;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Hinweis"/>
        /// </summary>
        protected string _hinweis;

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
        /// Gets the Hinweis. Maps to column cHinweis (nvarchar)
        /// </summary>
        [Column("cHinweis", TypeName = "nvarchar")]
		public virtual string Hinweis
        {
            get => Get(_hinweis);
			set => Set(ref _hinweis, value);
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

            if(item is RechnungPositionTextEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungPositionTextEntityBase entity)
        {
            entity._rechnungPositionId = _rechnungPositionId;
            entity._hinweis = _hinweis;
        }
	}
}
