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
    /// Class RechnungStornogrundEntityBase. Represents the Rechnung.tRechnungStornogrund view
    /// </summary>
	[Table("tRechnungStornogrund", Schema = "Rechnung")]
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class RechnungStornogrundEntityBase : EntityBase
	{
	    /// <summary>
	    /// Defines the constraints of this entity
	    /// </summary>
	    public static class Constraints
        {
            public static readonly PrimaryKeyConstraint PK_Rechnung_tRechnungStornogrund = new PrimaryKeyConstraint("PK_Rechnung_tRechnungStornogrund", "kRechnungStornogrund");
		}

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Id"/>
        /// </summary>
        protected int _id;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="Stornogrund"/>
        /// </summary>
        protected string _stornogrund;

		/// <summary>
        /// Protected field, which contains the original value of <see cref="IstKommentarErforderlich"/>
        /// </summary>
        protected bool _istKommentarErforderlich;

		/// <summary>
        /// Gets the Id. Maps to column kRechnungStornogrund (int)
        /// </summary>
        [Column("kRechnungStornogrund", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public virtual int Id
        {
            get => Get(_id);
			set => Set(ref _id, value);
		}

		/// <summary>
        /// Gets the Stornogrund. Maps to column cStornogrund (nvarchar)
        /// </summary>
        [Column("cStornogrund", TypeName = "nvarchar")]
		[MaxLength(50)]
		public virtual string Stornogrund
        {
            get => Get(_stornogrund);
			set => Set(ref _stornogrund, value);
		}

		/// <summary>
        /// Gibt an, ob bei Auswahl des Stornogrunds ein zusätzlicher Kommentar verpflichtend ist. (0 = Kommentar optional, 1 = Kommentar verpflichtend)
        /// Gets the IstKommentarErforderlich. Maps to column nIstKommentarErforderlich (bit)
        /// </summary>
        [Description("Gibt an, ob bei Auswahl des Stornogrunds ein zusätzlicher Kommentar verpflichtend ist. (0 = Kommentar optional, 1 = Kommentar verpflichtend)"), Column("nIstKommentarErforderlich", TypeName = "bit")]
		public virtual bool IstKommentarErforderlich
        {
            get => Get(_istKommentarErforderlich);
			set => Set(ref _istKommentarErforderlich, value);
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

            if(item is RechnungStornogrundEntityBase entity)
				CopyTo(entity);
        }

		/// <summary>
        /// Copies all properties to the given entity <paramref name="entity"/>
        /// This method will not be able to copy RowVersion - i.e. the initial RowVersion of <paramref name="entity"/> will be used when saved
        /// </summary>
        /// <param name="entity">the entity to copy all properties to</param>
        protected virtual void CopyTo(RechnungStornogrundEntityBase entity)
        {
            entity._id = _id;
            entity._stornogrund = _stornogrund;
            entity._istKommentarErforderlich = _istKommentarErforderlich;
        }
	}
}
