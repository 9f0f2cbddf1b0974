/*
 * Maps a RechnungPosition row onto typed key objects. Each int column property of the base class
 * is read from a private key field and written back through it, so setting either the number or
 * the key updates the same field and marks that column dirty. Changing the position's own key,
 * KonfigVaterKey or RechnungStuecklisteKey recomputes the derived VaterRechnungPositionKey. The
 * base class's dirty tracking also drives IsChanged, ClearChanges and the check for changed price
 * columns.
 */
using System.Collections.Generic;
using System.Linq;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects;
using CYLATRO.Data.Contracts.TransferObjects.Verkauf;
using CYLATRO.Domain.Base;
using CYLATRO.Keys;

namespace CYLATRO.Database.Entities.Rechnung;

public class RechnungPositionEntity : RechnungPositionEntityBase, IKeyReferenceEntity<RechnungPositionKey>
{
    /// <summary>
    /// These fields hold the keys themselves; the int properties further down read and write
    /// through them and keep no value of their own.
    /// </summary>
    private RechnungPositionKey _rechnungPositionKey;
    private RechnungPositionKey _vaterRechnungPositionKey;
    private RechnungKey _rechnungKey;
    private VerkaufAuftragKey _auftragKey;
    private VerkaufAuftragPositionKey _auftragpositionKey;
    private ArtikelKey _artikelKey;
    private RechnungPositionKey _konfigvaterKey;
    private RechnungPositionKey _rechnungstuecklisteKey;
    private SteuerklasseKey _steuerklasseKey;
    private SteuerschluesselKey _steuerschluesselKey;
    /// <summary>
    /// Satisfies IKeyReferenceEntity by returning the same key as RechnungPositionKey.
    /// </summary>
    public RechnungPositionKey Key => RechnungPositionKey;
    public Positionstyp Positionstyp
    {
        // The enum is stored in the base class's byte Type, so the setter narrows the value to
        // byte.
        get => (Positionstyp)Type;
        set => Type = (byte)value;
    }

    public RechnungPositionKey RechnungPositionKey
    {
        get => _rechnungPositionKey;
        set
        {
            // Only a reported change marks Id dirty and recomputes the parent key, because that
            // rule compares the other keys against this one.
            if (Set(ref _rechnungPositionKey, value))
            {
                MarkDirty(nameof(Id));
                RefreshVaterRechnungPositionKey();
            }
        }
    }

    /// <summary>
    /// Derived and private to set: it is refreshed whenever the own key, KonfigVaterKey or
    /// RechnungStuecklisteKey changes, so callers never assign it.
    /// </summary>
    public RechnungPositionKey VaterRechnungPositionKey
    {
        get => _vaterRechnungPositionKey;
        private set => Set(ref _vaterRechnungPositionKey, value);
    }

    private void RefreshVaterRechnungPositionKey()
    {
        // Prefers RechnungStuecklisteKey, then KonfigVaterKey, skipping whichever one == this
        // position's own key. For example, own key 5, parts-list key 5 and configuration key 3
        // give 3. If both are null or equal to 5, the result is null.
        VaterRechnungPositionKey = (RechnungStuecklisteKey == RechnungPositionKey
            ? null
            : RechnungStuecklisteKey) ??
                                   (KonfigVaterKey == RechnungPositionKey ? null : KonfigVaterKey);
    }

    public RechnungKey RechnungKey
    {
        get => _rechnungKey;
        set
        {
            // RechnungId is computed from this key, so the column is marked dirty here rather than
            // in its own setter.
            if (Set(ref _rechnungKey, value)) MarkDirty(nameof(RechnungId));
        }
    }

    public VerkaufAuftragKey AuftragKey
    {
        get => _auftragKey;
        set
        {
            if (Set(ref _auftragKey, value)) MarkDirty(nameof(AuftragId));
        }
    }

    public VerkaufAuftragPositionKey AuftragPositionKey
    {
        get => _auftragpositionKey;
        set
        {
            if (Set(ref _auftragpositionKey, value)) MarkDirty(nameof(AuftragPositionId));
        }
    }

    public ArtikelKey ArtikelKey
    {
        get => _artikelKey;
        set
        {
            if (Set(ref _artikelKey, value)) MarkDirty(nameof(ArtikelId));
        }
    }

    public RechnungPositionKey KonfigVaterKey
    {
        get => _konfigvaterKey;
        set
        {
            if (Set(ref _konfigvaterKey, value))
            {
                MarkDirty(nameof(KonfigVaterRechnungPosId));
                RefreshVaterRechnungPositionKey();
            }
        }
    }

    public RechnungPositionKey RechnungStuecklisteKey
    {
        get => _rechnungstuecklisteKey;
        set
        {
            if (Set(ref _rechnungstuecklisteKey, value))
            {
                MarkDirty(nameof(StuecklisteRechnungPosId));
                RefreshVaterRechnungPositionKey();
            }
        }
    }

    public SteuerklasseKey SteuerklasseKey
    {
        get => _steuerklasseKey;
        set
        {
            if (Set(ref _steuerklasseKey, value)) MarkDirty(nameof(SteuerklasseId));
        }
    }

    public SteuerschluesselKey SteuerschluesselKey
    {
        get => _steuerschluesselKey;
        set
        {
            if (Set(ref _steuerschluesselKey, value)) MarkDirty(nameof(SteuerschluesselId));
        }
    }

    public override int Id
    {
        // Reading needs RechnungPositionKey to be set. Writing builds a new key and goes through
        // its setter, so the dirty marking and the parent refresh still run.
        get => RechnungPositionKey.kRechnungPosition;
        set => RechnungPositionKey = new RechnungPositionKey(value);
    }

    public override int RechnungId
    {
        get => RechnungKey.kRechnung;
        set => RechnungKey = new RechnungKey(value);
    }

    public override int? AuftragId
    {
        // Only a null key maps to null here. ArtikelId and the properties below it also treat a
        // key that IsNullOrNew reports as new as null.
        get => AuftragKey?.kAuftrag;
        set => AuftragKey = value.HasValue ? new VerkaufAuftragKey(value.Value) : null;
    }

    public override int? AuftragPositionId
    {
        get => AuftragPositionKey?.kAuftragPosition;
        set => AuftragPositionKey = value.HasValue ? new VerkaufAuftragPositionKey(value.Value) : null;
    }

    public override int? ArtikelId
    {
        // A key that is null or that IsNullOrNew flags gives null, so such a key never reaches the
        // column as a number.
        get => ArtikelKey.IsNullOrNew() ? null : ArtikelKey.kArtikel;
        set => ArtikelKey = value.HasValue ? new ArtikelKey(value.Value) : null;
    }

    public override int? KonfigVaterRechnungPosId
    {
        get => KonfigVaterKey?.kRechnungPosition;
        // Routed through KonfigVaterKey, so a new value here also recomputes
        // VaterRechnungPositionKey.
        set => KonfigVaterKey = value.HasValue ? new RechnungPositionKey(value.Value) : null;
    }

    public override int? StuecklisteRechnungPosId
    {
        get => RechnungStuecklisteKey.IsNullOrNew() ? null : RechnungStuecklisteKey.kRechnungPosition;
        set => RechnungStuecklisteKey = value.HasValue ? new RechnungPositionKey(value.Value) : null;
    }

    public override int? SteuerschluesselId
    {
        get => SteuerschluesselKey.IsNullOrNew() ? null : SteuerschluesselKey.kSteuerschluessel;
        set => SteuerschluesselKey = value.HasValue ? new SteuerschluesselKey(value.Value) : null;
    }

    public override int? SteuerklasseId
    {
        get => SteuerklasseKey.IsNullOrNew() ? null : SteuerklasseKey.kSteuerklasse;
        set => SteuerklasseKey = value.HasValue ? new SteuerklasseKey(value.Value) : null;
    }

    public bool IsChanged => IsDirty();
    public bool PreisPropertyChanged
    {
        get
        {
            // Dirty property names are matched against these four column names only. A position
            // where just ArtikelId changed therefore reports false.
            var preisProperties = new List<string> { "Anzahl", "MwSt", "VkNetto", "Rabatt" };
            return GetDirtyProperties().Any(item => preisProperties.Contains(item.Name));
        }
    }

    /// <summary>
    /// Clears the base class's dirty tracking that IsChanged and PreisPropertyChanged read.
    /// </summary>
    public void ClearChanges() => MarkClean();
}
