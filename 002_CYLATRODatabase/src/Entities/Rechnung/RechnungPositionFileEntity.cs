/*
 * Maps a RechnungPositionFile row onto typed keys for its own id, RechnungPosition, Rechnung, File
 * and Benutzer. Each int column reads from a key field and writes through it, and a changed key
 * marks the matching column dirty.
 */
using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Database.Entities.Rechnung;

public class RechnungPositionFileEntity : RechnungPositionFileEntityBase
{
    /// <summary>
    /// Declared with new, so it hides the base member rather than overriding it. A call through a
    /// RechnungPositionFileEntityBase reference does not reach this method.
    /// </summary>
    public new void AcceptChanges() => MarkClean();

    private RechnungPositionKey _rechnungpositionKey;
    private RechnungPositionFileKey _rechnungPositionFileKey;
    private RechnungKey _rechnungKey;
    private FileKey _fileKey;
    private BenutzerKey _benutzerKey;

    public RechnungPositionKey RechnungPositionKey
    {
        get => _rechnungpositionKey;
        set
        {
            // The int column that reads from this key is the one marked dirty, so a key change is
            // recorded under that column's name.
            if (Set(ref _rechnungpositionKey, value)) MarkDirty(nameof(RechnungPositionId));
        }
    }

    public override int RechnungPositionId
    {
        get => RechnungPositionKey.kRechnungPosition;
        set => RechnungPositionKey = new RechnungPositionKey(value);
    }
    
    
    public RechnungPositionFileKey RechnungPositionFileKey
    {
        get => _rechnungPositionFileKey;
        set
        {
            if (Set(ref _rechnungPositionFileKey, value)) MarkDirty(nameof(Id));
        }
    }

    public RechnungKey RechnungKey
    {
        get => _rechnungKey;
        set
        {
            if (Set(ref _rechnungKey, value)) MarkDirty(nameof(RechnungId));
        }
    }

    public FileKey FileKey
    {
        get => _fileKey;
        set
        {
            if (Set(ref _fileKey, value)) MarkDirty(nameof( FileId));
        }
    }

    public BenutzerKey BenutzerKey
    {
        get => _benutzerKey;
        set
        {
            if (Set(ref _benutzerKey, value)) MarkDirty(nameof(BenutzerId));
        }
    }


    public override int Id
    {
        // Every int column in this class is non-nullable. Each getter needs its key to be set, and
        // each setter wraps the value in a new key so the dirty marking in the key setter applies.
        get => RechnungPositionFileKey.kRechnungPositionFile;
        set => RechnungPositionFileKey = new RechnungPositionFileKey(value);
    }

    public override int RechnungId
    {
        get => RechnungKey.kRechnung;
        set => RechnungKey = new RechnungKey(value);
    }

    public override int FileId
    {
        get => FileKey.kFile;
        set => FileKey = new FileKey(value);
    }

    public override int BenutzerId
    {
        get => BenutzerKey.kBenutzer;
        set => BenutzerKey = new BenutzerKey(value);
    }
}
