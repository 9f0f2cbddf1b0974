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
	/// Diese Tabelle ordnet Artikeleinheiten ihre spezifischen Sprachen zu.
	/// </summary>
	[Description(@"Diese Tabelle ordnet Artikeleinheiten ihre spezifischen Sprachen zu.")]
	[Table("tMassEinheitSprache", Schema = "dbo")]
	[System.CodeDom.Compiler.GeneratedCode("DBOCNG.Program", "1.0.0.0")]
	[DebuggerNonUserCode]
	public class MassEinheitSpracheEntityBase : global::CYLATRO.Database.Entities.EntityBase
	{
        #region Backing fields

		protected int _massEinheitId;
		protected int _spracheId;
		protected string _name;

        #endregion

        #region Constraints

        public static class Constraints
        {
            public static readonly global::CYLATRO.Database.Structure.PrimaryKeyConstraint PK_dbo_tMassEinheitSprache = new global::CYLATRO.Database.Structure.PrimaryKeyConstraint(
				"PK_dbo_tMassEinheitSprache",
				"kMassEinheit",
				"kSprache"
			);
        }
        #endregion

        #region Properties

		/// <summary>
		/// (key) <para lang="en">
		/// foreign key to tMassEinheit.kMassEinheit
		/// </para>
		/// <para>
		/// Verweis auf den Primärschlüssel der Tabelle dbo.tMassEinheit
		/// </para>
		/// </summary>
		[Description(@"Verweis auf den Primärschlüssel der Tabelle dbo.tMassEinheit")]
		[Column("kMassEinheit", TypeName = "int")]
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.None)]
		public virtual int MassEinheitId
		{
		    get { return Get<int>(_massEinheitId); }
		    set { Set(ref _massEinheitId, value); }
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
		/// Enthält den Einheitenamen in der gewählten Sprache.
		/// </summary>
		[Description(@"Enthält den Einheitennamen in der gewählten Sprache.")]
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
                var entity = item as MassEinheitSpracheEntityBase;
                if (entity != null)
                {
                    this.CopyTo(entity);
                }
            }
        }
        protected virtual void CopyTo(MassEinheitSpracheEntityBase entity)
        {
	        entity._massEinheitId = _massEinheitId;
	        entity._spracheId = _spracheId;
	        entity._name = _name;
        }
	}
    #endregion
}
