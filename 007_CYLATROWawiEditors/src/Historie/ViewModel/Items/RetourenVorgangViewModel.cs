/*
 * History entry keyed by RetoureKey, opened through RetoureOeffnenCommand; TextTemplateSelector
 * shows it with RetourenVorgangTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class RetourenVorgangViewModel : OpenableVorgangViewModelBase<RetoureKey, RetoureOeffnenCommand>
{
    public RetourenVorgangViewModel(RetoureOeffnenCommand oeffnenCmd, RetoureKey key) : base(oeffnenCmd, key)
    {
    }
}
