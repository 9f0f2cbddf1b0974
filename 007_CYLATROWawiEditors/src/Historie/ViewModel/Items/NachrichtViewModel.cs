/*
 * History entry keyed by NachrichtKey and paired with NachrichtOeffnenCommand;
 * TextTemplateSelector shows it with NachrichtTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class NachrichtViewModel : OpenableVorgangViewModelBase<NachrichtKey, NachrichtOeffnenCommand>
{
    public NachrichtViewModel(NachrichtOeffnenCommand oeffnenCmd, NachrichtKey key) : base(oeffnenCmd, key)
    {
    }
}
