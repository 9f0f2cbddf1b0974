using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Contracts.Historie;

/// <summary>
/// The notes and history panel of a customer or an order. Configure runs once, before SetKunde or
/// SetAuftrag.
/// </summary>
public interface IHistorieEditorController : IDisposable
{
    bool HasItemInEditMode { get; }

    Task Configure(NotizSaveMode saveMode, HistoryContext context, bool readOnly = false);

    void SetReadOnly(bool readOnly);

    void SetKunde(KundeKey currentKunde);

    void SetAuftrag(VerkaufAuftragKey currentAuftrag, KundeKey currentKunde);

    void Reload();

    void AddNotiz();

    NotizenChangeSet GetUnsavedChanges();
}
