namespace CYLATRO.Database.Entities.Dbo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using CYLATRO.Domain.Base;
    

    #region Entity

	/// <summary>
	/// Pro Kundengruppe und Sprache gibt es einen Datensatz.
	/// </summary>
	[Description(@"In der Tabelle werden Namen von Kundengruppen in verschiedenen Sprachen gespeichert.")]
	[Table("tKundenGruppeSprache", Schema = "dbo")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class KundenGruppeSpracheEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
        #region Backing fields

		protected int _kundenGruppeId;
		protected int _spracheId;
		protected string _name;

        #endregion

        #region Constraints

        public static class Constraints
        {
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tKundenGruppeSprache = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(
				"PK_dbo_tKundenGruppeSprache",
				"kKundenGruppe",
				"kSprache"
			);
        }
        #endregion

        #region Properties

		/// <summary>
		/// (key) Verweis auf den Primärschlüssel der Tabelle dbo.tKundenGruppe
		/// </summary>
		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tKundenGruppe")]
		[Column("kKundenGruppe", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int KundenGruppeId
		{
		    get { return Get<int>(_kundenGruppeId); }
		    set { Set(ref _kundenGruppeId, value); }
		}

		/// <summary>
		/// (key) <para lang="en">
		/// foreign key to tSpracheUsed.kSprache
		/// </para>
		/// <para>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tSpracheUsed
		/// </para>
		/// </summary>
		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tSpracheUsed")]
		[Column("kSprache", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int SpracheId
		{
		    get { return Get<int>(_spracheId); }
		    set { Set(ref _spracheId, value); }
		}

		/// <summary>
		/// Name der Kundengruppe
		/// </summary>
		[Description(@"Name der Kundengruppe")]
		[Column("cName", TypeName = "nvarchar")]
		[MaxLength(255)]
		public virtual string Name
		{
		    get { return Get<string>(_name); }
		    set { Set(ref _name, value); }
		}
		#endregion

        protected override void CopyTo(EntityBase item)
        {
            if (item != null)
            {
                var entity = item as KundenGruppeSpracheEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        protected virtual void CopyTo(KundenGruppeSpracheEntityBase entity)
        {
	        entity._kundenGruppeId = _kundenGruppeId;
	        entity._spracheId = _spracheId;
	        entity._name = _name;
        }
	}
    #endregion
}
