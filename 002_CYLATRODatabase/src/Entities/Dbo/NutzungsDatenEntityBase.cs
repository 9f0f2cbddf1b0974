using CYLATRO.Database.Structure;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.Dbo
{
	/// <summary>
	/// Entity class representing database table tNutzungsDaten.
	/// </summary>
	[Description("Tabelle für Nutzungsdaten")]
	[Table("tNutzungsDaten", Schema = @"dbo")]
	public class NutzungsDatenEntityBase : EntityBase
	{
		/// <summary>
		/// Primary Key constraint tracking and diagnostic helpers
		/// </summary>
		public static class Constraints
		{
            /// <summary>
            /// Contains primary key constraints.
            /// </summary>
            public static readonly PrimaryKeyConstraint PK_dbo_tNutzungsDaten = new PrimaryKeyConstraint("PK_dbo_tNutzungsDaten", new String[] { "kNutzungsDaten" });
		}

		/// <summary>
		/// Entity column declarations and backing fields.
		/// </summary>
		protected Int32        _id = default;
		/// <summary>
		/// The string fields default to null, so Katalog and Inhalt stay null until they are set or
		/// loaded.
		/// </summary>
		protected String       _katalog = default;
		protected String       _inhalt = default;
		/// <summary>
		/// This defaults to DateTime.MinValue, which lies below the range a SQL datetime column
		/// accepts. An entity that never had NutzungsTag set holds that value.
		/// </summary>
		protected DateTime     _nutzungsTag = default;
		
		/// <summary>
		/// Gets or sets the value of Id.
		/// </summary>
		[Description("Primärschlüssel der Tabelle")]
		[Column("kNutzungsDaten", TypeName = @"int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual Int32 Id
		{
			// Every property reads and writes through the base class's Get and Set, keyed by the
			// property name, so change notification and tracking stay consistent. Writing a
			// backing field directly bypasses that.
			get { return Get<Int32>(_id, nameof(Id)); }
			set { Set(ref _id, value, nameof(Id)); }
		}

		/// <summary>
		/// Gets or sets the value of Katalog.
		/// </summary>
		[Description("Katalog, dem der Nutzungsdatensatz zugehört")]
		[Column("cKatalog", TypeName = @"nvarchar")]
		[MaxLength(50)]
		public virtual String Katalog
		{
			get { return Get<String>(_katalog, nameof(Katalog)); }
			set { Set(ref _katalog, value, nameof(Katalog)); }
		}

		/// <summary>
		/// Gets or sets the value of Inhalt.
		/// </summary>
		[Description("Inhalt als Json-String")]
		[Column("cInhalt", TypeName = @"nvarchar")]
		[MaxLength(255)]
		public virtual String Inhalt
		{
			// MaxLength(255) bounds the JSON text held here; longer content does not fit the
			// declared column length.
			get { return Get<String>(_inhalt, nameof(Inhalt)); }
			set { Set(ref _inhalt, value, nameof(Inhalt)); }
		}

		/// <summary>
		/// Gets or sets the value of NutzungsTag.
		/// </summary>
		[Description("Tag an dem die Nutzung stattfand")]
		[Column("dNutzungsTag", TypeName = @"datetime")]
		public virtual DateTime NutzungsTag
		{
			get { return Get<DateTime>(_nutzungsTag, nameof(NutzungsTag)); }
			set { Set(ref _nutzungsTag, value, nameof(NutzungsTag)); }
		}

		/// <summary>
		/// Copies property values from the given target instance to the current one.
		/// </summary>
		/// <param name="item"></param>
		protected override void CopyTo(EntityBase item)
		{
			// A target that is not a NutzungsDatenEntityBase is skipped silently; nothing is
			// copied and no error is raised.
			var target = item as NutzungsDatenEntityBase;
			if (target != null)
			{
				// Backing fields are assigned directly, so the target gets the values without
				// going through the Set calls its property setters would make.
				target._id = this._id;
				target._katalog = this._katalog;
				target._inhalt = this._inhalt;
				target._nutzungsTag = this._nutzungsTag;
			}
		}
	}
}
