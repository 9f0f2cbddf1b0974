using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using CYLATRO.Database;
using CYLATRO.Domain.Base;
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Dbo
{
    [Table("vStandardKategorie", Schema = "dbo")]
    [GeneratedCode("DBOCNG.Program", "1.0.0.0")]
    [DebuggerNonUserCode]
    public class StandardKategorieEntityBase : EntityBase
    {
        protected int _kategorieId;
        protected string _name;
        protected string _beschreibung;
        protected int? _oberKategorieId;
        protected string _inet;
        protected string _aktiv;
        protected string _delInet;
        protected int? _sort;
        protected string _seo;

        [Column("kKategorie", TypeName = "int")]
        public virtual int KategorieId
        {
            get { return Get<int>(_kategorieId); }
            set { Set<int>(ref _kategorieId, value); }
        }

        [Column("cName", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Name
        {
            get { return Get<string>(_name); }
            set { Set<string>(ref _name, value); }
        }

        [Column("cBeschreibung", TypeName = "nvarchar")]
        public virtual string Beschreibung
        {
            get { return Get<string>(_beschreibung); }
            set { Set<string>(ref _beschreibung, value); }
        }

        [Column("kOberKategorie", TypeName = "int")]
        public virtual int? OberKategorieId
        {
            get { return Get<int?>(_oberKategorieId); }
            set { Set<int?>(ref _oberKategorieId, value); }
        }

        [Column("cInet", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Inet
        {
            get { return Get<string>(_inet); }
            set { Set<string>(ref _inet, value); }
        }

        [Column("cAktiv", TypeName = "char")]
        [MaxLength(1)]
        public virtual string Aktiv
        {
            get { return Get<string>(_aktiv); }
            set { Set<string>(ref _aktiv, value); }
        }

        [Column("cDelInet", TypeName = "char")]
        [MaxLength(1)]
        public virtual string DelInet
        {
            get { return Get<string>(_delInet); }
            set { Set<string>(ref _delInet, value); }
        }

        [Column("nSort", TypeName = "int")]
        public virtual int? Sort
        {
            get { return Get<int?>(_sort); }
            set { Set<int?>(ref _sort, value); }
        }

        [Column("cSeo", TypeName = "nvarchar")]
        [MaxLength(255)]
        public virtual string Seo
        {
            get { return Get<string>(_seo); }
            set { Set<string>(ref _seo, value); }
        }

		protected override void CopyTo (EntityBase item)
		{
			if (item != null) 
			{
				var entity = item as global::CYLATRO.Database.Entities.Dbo.StandardKategorieEntityBase;
				if (entity != null)
					CopyTo(entity);
			}
		}

		protected virtual void CopyTo (global::CYLATRO.Database.Entities.Dbo.StandardKategorieEntityBase entity)
		{
			entity._kategorieId = this._kategorieId;
			entity._name = this._name;
			entity._beschreibung = this._beschreibung;
			entity._oberKategorieId = this._oberKategorieId;
			entity._inet = this._inet;
			entity._aktiv = this._aktiv;
			entity._delInet = this._delInet;
			entity._sort = this._sort;
			entity._seo = this._seo;
		} 
   }
}
