using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using CYLATRO.Database.Structure;
using CYLATRO.Domain.Base;

namespace CYLATRO.Database.Entities.Settings.CrossSelling
{
	[GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
	[Table("tXSellGruppe", Schema = "dbo")]
	public class XSellGruppeEntityBase : EntityBase
	{
		public static class Constraints {
			public static readonly CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tXSellGruppe = new CYLATRO.Database.Structure.PrimaryKeyConstraint("PK_dbo_tXSellGruppe", new string[] { "kXSellGruppe", "kSprache" } );
		}

		#region Fields

		protected int _id;
		protected int _spracheId;
		protected string _name;
		protected string _beschreibung;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Enthält den eindeutigen internen Primärschlüssel. 
		/// </summary>
		[Description("Enthält den eindeutigen internen Primärschlüssel. ")]
		[Column("kXSellGruppe", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public virtual int Id
		{
			get { return Get<int>(_id); }
			set { Set<int>(ref _id, value); }
		}

		/// <summary>
		/// Enthält den Referenzschlüssel auf die Sprache.
		/// </summary>
		[Description("Enthält den Referenzschlüssel auf die Sprache.")]
		[Column("kSprache", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Computed)]
		public virtual int SpracheId
		{
			get { return Get<int>(_spracheId); }
			set { Set<int>(ref _spracheId, value); }
		}

		/// <summary>
		/// Enthält den Namen der CrossSelling Gruppe.
		/// </summary>
		[Description("Enthält den Namen der CrossSelling Gruppe.")]
		[DisplayName("Name")]
		[Column("cName", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string Name
		{
			get { return Get<string>(_name); }
			set { Set<string>(ref _name, value); }
		}

		/// <summary>
		/// Optionales Feld: Enthält die lokalisierte Beschreibung der CrossSelling Gruppe.
		/// </summary>
		[Description("Optionales Feld: Enthält die lokalisierte Beschreibung der CrossSelling Gruppe.")]
		[DisplayName("Beschreibung")]
		[Column("cBeschreibung", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string Beschreibung
		{
			get { return Get<string>(_beschreibung); }
			set { Set<string>(ref _beschreibung, value); }
		}
	#endregion Properties

	#region Entity Sync

		protected override void CopyTo(EntityBase item)
		{
			if (item != null)
			{
				var entity = item as XSellGruppeEntityBase;
				if (entity != null)
				{
					this.CopyTo(entity);
				}
			}
		}

		protected virtual void CopyTo(XSellGruppeEntityBase entity)
		{
			entity._id = _id;
			entity._spracheId = _spracheId;
			entity._name = _name;
			entity._beschreibung = _beschreibung;
		}

	#endregion Entity Sync

	#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="XSellGruppeEntityBase" /> class.
		/// </summary>
		public XSellGruppeEntityBase() { }
	#endregion Constructors
	}
}
