/*
 * History entry keyed by VerkaufAuftragKey and paired with AuftragOeffnenCommand;
 * TextTemplateSelector shows it with AuftragsVorgangTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class AuftragsVorgangViewModel : OpenableVorgangViewModelBase<VerkaufAuftragKey, AuftragOeffnenCommand>
{
    public AuftragsVorgangViewModel(AuftragOeffnenCommand oeffnenCmd, VerkaufAuftragKey key) : base(oeffnenCmd, key)
    {
    }
}
