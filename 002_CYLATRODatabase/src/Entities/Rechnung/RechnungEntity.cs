namespace CYLATRO.Database.Entities.Rechnung
{
	using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
	using CYLATRO.Data.Contracts.Keys;
	using CYLATRO.Keys;

	/// <summary>
	/// Invoice entity that keeps its foreign keys as typed key objects. Each integer id property
	/// below reads from and writes to its key, so the key and the id never hold separate values.
	/// </summary>
	public class RechnungEntity : RechnungEntityBase
	{
		#region Keys

		/// <summary>
		/// Backing store for the RechnungKey property
		/// </summary>
		private RechnungKey _rechnungKey;

		/// <summary>
		/// Gets or sets the key of the RechnungEntity.
		/// </summary>
        public RechnungKey RechnungKey
		{
			get
			{
				return this._rechnungKey;
			}

			set
			{
				if (this.Set(ref _rechnungKey, value))
				{
					// The typed key is the only store behind Id, so a changed key marks Id dirty;
					// if Set reports no change, nothing is marked.
					this.MarkDirty(nameof(Id));
				}
			}
		}

		/// <summary>
		/// Backing store for the BenutzerKey property
		/// </summary>
		private BenutzerKey _benutzerKey;

		/// <summary>
		/// Gets or sets the integer key of the BenutzerEntity.
		/// </summary>
        public BenutzerKey BenutzerKey
		{
			get
			{
				return this._benutzerKey;
			}

			set
			{
				if (this.Set(ref _benutzerKey, value))
				{
					// BenutzerId has no field of its own and is derived from this key, so its
					// dirty flag is raised here when the key changes.
					this.MarkDirty(nameof(BenutzerId));
				}
			}
		}

		/// <summary>
		/// Backing store for the KundeKey property
		/// </summary>
		private KundeKey _kundeKey;

		/// <summary>
		/// Gets or sets the integer key of the KundeEntity.
		/// </summary>
        public KundeKey KundeKey
		{
			get
			{
				return this._kundeKey;
			}

			set
			{
				if (this.Set(ref _kundeKey, value))
				{
					// KundeId is derived from this key, so a key change must mark KundeId dirty
					// for the change to be saved.
					this.MarkDirty(nameof(KundeId));
				}
			}
		}

		/// <summary>
		/// Backing store for the FirmaHistoryKey property
		/// </summary>
		private FirmaHistoryKey _firmaHistoryKey;

		/// <summary>
		/// Gets or sets the key of the FirmaHistoryEntity.
		/// </summary>
        public FirmaHistoryKey FirmaHistoryKey
		{
			get
			{
				return this._firmaHistoryKey;
			}

			set
			{
				if (this.Set(ref _firmaHistoryKey, value))
				{
					// FirmaHistoryId is derived from this key and is marked dirty only when Set
					// reports a change.
					this.MarkDirty(nameof(FirmaHistoryId));
				}
			}
		}

		/// <summary>
		/// Backing store for the ZahlungsartKey property
		/// </summary>
		private ZahlungsartKey _zahlungsartKey;

		/// <summary>
		/// Gets or sets the integer key of the ZahlungsartEntity.
		/// </summary>
        public ZahlungsartKey ZahlungsartKey
		{
			get
			{
				return this._zahlungsartKey;
			}

			set
			{
				if (this.Set(ref _zahlungsartKey, value))
				{
					this.MarkDirty(nameof(ZahlungsartId));
				}
			}
		}

		/// <summary>
		/// Backing store for the SpracheKey property
		/// </summary>
		private SpracheKey _spracheKey;

		/// <summary>
		/// Gets or sets the integer key of the SpracheEntity.
		/// </summary>
        public SpracheKey SpracheKey
		{
			get
			{
				return this._spracheKey;
			}

			set
			{
				if (this.Set(ref _spracheKey, value))
				{
					this.MarkDirty(nameof(SpracheId));
				}
			}
		}

		/// <summary>
		/// Backing store for the FarbeKey property
		/// </summary>
		private FarbeKey _farbeKey;

		/// <summary>
		/// Gets or sets the integer key of the FarbeEntity.
		/// </summary>
        public FarbeKey FarbeKey
		{
			get
			{
				return this._farbeKey;
			}

			set
			{
				if (this.Set(ref _farbeKey, value))
				{
					this.MarkDirty(nameof(FarbeId));
				}
			}
		}

		/// <summary>
		/// Backing store for the KundenGruppeKey property
		/// </summary>
		private KundenGruppeKey _kundenGruppeKey;

		/// <summary>
		/// Gets or sets the integer key of the KundenGruppeEntity.
		/// </summary>
        public KundenGruppeKey KundenGruppeKey
		{
			get
			{
				return this._kundenGruppeKey;
			}

			set
			{
				if (this.Set(ref _kundenGruppeKey, value))
				{
					// The dirty flag uses the name KundengruppeId, which differs in case from
					// KundenGruppeKey; it must match the overridden id property exactly.
					this.MarkDirty(nameof(KundengruppeId));
				}
			}
		}

		/// <summary>
		/// Backing store for the PlattformKey property
		/// </summary>
		private PlattformKey _plattformKey;

		/// <summary>
		/// Gets or sets the integer key of the PlattformEntity.
		/// </summary>
        public PlattformKey PlattformKey
		{
			get
			{
				return this._plattformKey;
			}

			set
			{
				if (this.Set(ref _plattformKey, value))
				{
					this.MarkDirty(nameof(PlattformId));
				}
			}
		}

		/// <summary>
		/// Backing store for the VersandartKey property
		/// </summary>
		private VersandartKey _versandartKey;

		/// <summary>
		/// Gets or sets the integer key of the VersandartEntity.
		/// </summary>
        public VersandartKey VersandartKey
		{
			get
			{
				return this._versandartKey;
			}

			set
			{
				if (this.Set(ref _versandartKey, value))
				{
					// The name marked dirty is VersandArtId, matching the overridden property
					// below and not the spelling of VersandartKey.
					this.MarkDirty(nameof(VersandArtId));
				}
			}
		}

		/// <summary>
		/// Backing store for the ShopKey property
		/// </summary>
		private ShopKey _shopKey;

		/// <summary>
		/// Gets or sets the integer key of the ShopEntity.
		/// </summary>
        public ShopKey ShopKey
		{
			get
			{
				return this._shopKey;
			}

			set
			{
				if (this.Set(ref _shopKey, value))
				{
					this.MarkDirty(nameof(ShopId));
				}
			}
		}
		#endregion Keys

		


        #region ForeignKey

		/// <summary>
		/// There are no comments for ForeignKey in the schema.
		/// </summary>
		public override int? VersandArtId
		{
			get
			{
				// Unlike the plain null checks used for other keys, a key that IsNullOrNew counts
				// as having no shipping method, so an unsaved VersandartKey reads as null rather
				// than as its kVersandart value.
				return VersandartKey.IsNullOrNew() ? (int?)null : VersandartKey.kVersandart;
			}

            set
			{
                // Null clears the key. Any value, zero included, creates a new key, so
                // VersandArtId then reads null if that key IsNullOrNew.
                VersandartKey = value.HasValue ? new VersandartKey(value.Value) : null;
			}
        }
		#endregion ForeignKey


		#region IEntityKey

		/// <summary>
		/// There are no comments for IEntityKey in the schema.
		/// </summary>
        public override int Id
        {
            get
            {
                // Id is read from RechnungKey and gives the default id while no key is set;
                // setting Id always replaces the key with a new RechnungKey.
                return RechnungKey?.kRechnung ?? default(int);
            }

            set
            {
                RechnungKey = new RechnungKey(value);
            }
        }
		#endregion IEntityKey


		#region RelationshipAjusters

		/// <summary>
		/// There are no comments for BenutzerId in the schema.
		/// </summary>
        public override int? BenutzerId
		{
			get
			{
                return BenutzerKey?.kBenutzer;
			}

			set
			{
                // Setting null clears the key; any value builds a new BenutzerKey. The key's
                // setter then marks BenutzerId dirty only when the key actually changes.
                BenutzerKey = value.HasValue ? new BenutzerKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for KundeId in the schema.
		/// </summary>
        public override int? KundeId
		{
			get
			{
                return KundeKey?.kKunde;
			}

			set
			{
                KundeKey = value.HasValue ? new KundeKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for FirmaHistoryId in the schema.
		/// </summary>
        public override int? FirmaHistoryId
		{
			get
			{
                return FirmaHistoryKey?.kFirmaHistory;
			}

			set
			{
                FirmaHistoryKey = value.HasValue ? new FirmaHistoryKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for ZahlungsartId in the schema.
		/// </summary>
        public override int? ZahlungsartId
		{
			get
			{
                return ZahlungsartKey?.kZahlungsart;
			}

			set
			{
                ZahlungsartKey = value.HasValue ? new ZahlungsartKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for SpracheId in the schema.
		/// </summary>
        public override int? SpracheId
		{
			get
			{
                return SpracheKey?.kSprache;
			}

			set
			{
                SpracheKey = value.HasValue ? new SpracheKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for FarbeId in the schema.
		/// </summary>
        public override int? FarbeId
		{
			get
			{
                return FarbeKey?.kFarbe;
			}

			set
			{
                FarbeKey = value.HasValue ? new FarbeKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for ExterneRechnung in the schema.
		/// </summary>
        public ExterneRechnungTyp ExterneRechnung
        {
            get
            {
                // The enum maps the stored byte directly; a byte with no named member still casts
                // without error and comes back as its plain number.
                return (ExterneRechnungTyp)IstExterneRechnung;
            }
            set
            {
                // The cast keeps only the low byte, so enum values above 255 would wrap on the way
                // to IstExterneRechnung.
                IstExterneRechnung = (byte)value;
            }
        }

		/// <summary>
		/// There are no comments for KundengruppeId in the schema.
		/// </summary>
        public override int? KundengruppeId
		{
			get
			{
                return KundenGruppeKey?.kKundenGruppe;
			}

			set
			{
                KundenGruppeKey = value.HasValue ? new KundenGruppeKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for PlattformId in the schema.
		/// </summary>
        public override int? PlattformId
		{
			get
			{
				// Both a null PlattformKey and one that IsNullOrNew give null here; the
				// null-conditional access is reached only when the key is neither.
				return PlattformKey.IsNullOrNew() ? (int?)null : PlattformKey?.kPlattform;
			}

			set
			{
                PlattformKey = value.HasValue ? new PlattformKey(value.Value) : null;
			}
		}

		/// <summary>
		/// There are no comments for ShopId in the schema.
		/// </summary>
        public override int? ShopId
		{
			get
			{
				// Both a null ShopKey and one that IsNullOrNew give null here, so a key not yet
				// saved never yields a ShopId.
				return ShopKey.IsNullOrNew() ? (int?)null : ShopKey?.kShop;
			}

			set
			{
                ShopKey = value.HasValue ? new ShopKey(value.Value) : null;
			}
		}
		#endregion RelationshipAjusters
    }
}
