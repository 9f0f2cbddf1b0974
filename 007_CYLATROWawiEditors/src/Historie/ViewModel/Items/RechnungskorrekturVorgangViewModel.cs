/*
 * History entry keyed by RechnungskorrekturKey and paired with RechnungskorrekturOeffnenCommand;
 * TextTemplateSelector maps it to RechnungskorrekturVorgangTextTemplate.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

    internal class RechnungskorrekturVorgangViewModel : OpenableVorgangViewModelBase<RechnungskorrekturKey, RechnungskorrekturOeffnenCommand>
    {
        public RechnungskorrekturVorgangViewModel(RechnungskorrekturOeffnenCommand oeffnenCmd, RechnungskorrekturKey key) : base(oeffnenCmd, key)
        {
        }
    }
