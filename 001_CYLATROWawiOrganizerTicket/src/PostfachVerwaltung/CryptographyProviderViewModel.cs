/*
 * Wraps one encryption type with its localized label for selection lists; the label is fixed at
 * construction and does not follow later changes to Value.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using CYLATRO.Mailing;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

public class CryptographyProviderViewModel : WawiViewModelBase
{
    public CryptographyProviderViewModel(VerschluesselungsTyp verschluesselungsTyp)
    {
        Value = verschluesselungsTyp;
        DisplayName = verschluesselungsTyp.GetDisplayString();
    }

    public VerschluesselungsTyp Value { get; set; }

    public string DisplayName { get; set; }
}
