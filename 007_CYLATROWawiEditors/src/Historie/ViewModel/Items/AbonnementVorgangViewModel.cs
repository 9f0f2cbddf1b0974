/*
 * History entry keyed by AbonnementKey, with an AbonnementOeffnenCommand to open it; it adds
 * nothing to OpenableVorgangViewModelBase.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class AbonnementVorgangViewModel : OpenableVorgangViewModelBase<AbonnementKey, AbonnementOeffnenCommand>
{
    public AbonnementVorgangViewModel(AbonnementOeffnenCommand oeffnenCmd, AbonnementKey key) : base(oeffnenCmd, key)
    {
    }
}
