using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;

namespace CYLATRO.Wawi.Editors.Contracts.Adresse;

/// <summary>
/// Opens the modal address editor for an address of a customer.
/// </summary>
public interface IAdresseEditorService
{
    AdresseEditorResult Edit(KundeKey kundeKey, ITypisierteAdresse adresse, AdresseEditorOptions options);
}
