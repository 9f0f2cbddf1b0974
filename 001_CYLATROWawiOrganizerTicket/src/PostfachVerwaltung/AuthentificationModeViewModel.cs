/*
 * Wraps one authentication mode with its display label for selection lists; the label is computed
 * once in the constructor, so setting AuthentificationMode later leaves DisplayName unchanged.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mailing;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

public class AuthentificationModeViewModel : WawiViewModelBase
{
    public AuthentificationModeViewModel(AuthentificationMode authentificationMode)
    {
        AuthentificationMode = authentificationMode;
        DisplayName = AuthentificationModeDisplayStringHelper.GetDisplayString(authentificationMode);
    }

    public AuthentificationMode AuthentificationMode { get; set; }

    public string DisplayName { get; set; }
}
