using CYLATRO.Data.Contracts.Keys;

namespace CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

/// <summary>
/// Notes and history entries of one customer or order, with the note changes not stored yet. New
/// notes are written by the user the model was created for.
/// </summary>
public abstract class HistorieModelBase
{
    private readonly List<NotizModel> _notizen;
    private readonly List<NotizModel> _added = [];
    private readonly List<NotizModel> _changed = [];
    private readonly List<NotizModel> _removed = [];
    private readonly BenutzerKey _benutzerKey;
    private readonly string _benutzername;

    protected HistorieModelBase(KundeKey kundeKey, BenutzerKey benutzerKey, string benutzername,
        IEnumerable<NotizModel> notizen, IEnumerable<HistorieEntryModel> historieEntries)
    {
        KundeKey = kundeKey;
        _benutzerKey = benutzerKey;
        _benutzername = benutzername;
        _notizen = notizen.ToList();
        HistorieEntries = historieEntries.ToList();
    }

    public KundeKey KundeKey { get; }

    public IReadOnlyList<NotizModel> Notizen => _notizen;

    public IReadOnlyList<HistorieEntryModel> HistorieEntries { get; }

    public NotizModel AddNewNotiz()
    {
        var notiz = new NotizModel
        {
            Text = string.Empty,
            Erstellt = DateTime.Now,
            BenutzerKey = _benutzerKey,
            Benutzername = _benutzername
        };
        _notizen.Add(notiz);
        _added.Add(notiz);
        return notiz;
    }

    /// <summary>
    /// A note added and removed before it was stored leaves no change behind.
    /// </summary>
    public void RemoveNotiz(NotizModel notiz)
    {
        if (!_notizen.Remove(notiz))
        {
            return;
        }

        _changed.Remove(notiz);
        if (!_added.Remove(notiz))
        {
            _removed.Add(notiz);
        }
    }

    /// <summary>
    /// Returns false, and records nothing, when the text is unchanged or the note is not in this model.
    /// </summary>
    public bool UpdateNotizText(NotizModel notiz, string text)
    {
        if (!_notizen.Contains(notiz) || notiz.Text == text)
        {
            return false;
        }

        notiz.Text = text;
        if (!_added.Contains(notiz) && !_changed.Contains(notiz))
        {
            _changed.Add(notiz);
        }

        return true;
    }

    public NotizenChangeSet GetUncommittedChanges() => new(_added.ToList(), _changed.ToList(), _removed.ToList());

    /// <summary>
    /// Takes over the unstored changes of an earlier model: its new notes, and the texts and removals
    /// of notes this model holds too (matched by Id).
    /// </summary>
    public void InheritChanges(NotizenChangeSet changes)
    {
        foreach (var added in changes.Added.Where(x => !_notizen.Contains(x)))
        {
            _notizen.Add(added);
            _added.Add(added);
        }

        foreach (var changed in changes.Changed)
        {
            var own = _notizen.FirstOrDefault(x => x.Id == changed.Id);
            if (own != null)
            {
                UpdateNotizText(own, changed.Text);
            }
        }

        foreach (var removed in changes.Removed)
        {
            var own = _notizen.FirstOrDefault(x => x.Id == removed.Id);
            if (own != null)
            {
                RemoveNotiz(own);
            }
        }
    }

    /// <summary>
    /// Marks all changes as stored; called after saving.
    /// </summary>
    public void AcceptChanges()
    {
        _added.Clear();
        _changed.Clear();
        _removed.Clear();
    }
}
