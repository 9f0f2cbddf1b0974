using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectLieferant;
using CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner.SelectKunde;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.SelectAnsprechpartner;

/// <summary>
/// This class represents dialog which can be shown by wawi as a modal window
/// </summary>
public class SelectAnsprechpartnerDialogController : DialogController<SelectAnsprechpartnerController>
{
    private readonly SelectAnsprechpartnerController _contentController;
    private readonly DialogCommandViewModel _saveCommand;

    /// <summary>
    /// Subscribes to Submit so a double-click in either tab confirms the dialog without the commit
    /// button.
    /// </summary>
    public SelectAnsprechpartnerDialogController(SelectAnsprechpartnerController contentController)
        : base(contentController)
    {
        _contentController = contentController;
        _contentController.Submit += OnSubmit;
        // The commit button uses CommitAnsprechpartnerCommand, which receives this dialog
        // controller, and closes the dialog as its result.
        _saveCommand = new DialogCommandViewModel(
            Resources.KundeLieferantNachschlagenDialog_Button_Uebernehmen,
            new CommitAnsprechpartnerCommand(this),
            false, true);
        // The commit command is added before the cancel command, which fixes their order in the
        // dialog's command list.
        base.DialogCommands.AddRange(new IDialogCommandViewModel[] { _saveCommand, DialogCommandViewModel.CancelCommand() });
        SetHeaderInformations();
    }

    /// <summary>
    /// Provides the selected kunde view model, which should be used after the import is confirmed.
    /// </summary>
    public KundeViewModel? ResultingKunde { get; private set; }

    /// <summary>
    /// Provides the selected lieferant view model, which should be used after the import is confirmed.
    /// </summary>
    public LieferantViewModel? ResultingLieferant { get; private set; }

    /// <summary>
    /// The content controller loads its lists before the base dialog initialization runs.
    /// </summary>
    protected override async Task OnInitializeAsync()
    {
        await _contentController.InitializeAsync().ConfigureAwait(true);
        await base.OnInitializeAsync().ConfigureAwait(true);
    }

    protected override void Dispose(bool disposing)
    {
        _contentController.Submit -= OnSubmit;
    }

    internal void SetSearchString(string? searchString)
    {
        _contentController.SetSearchString(searchString);
    }

    #region Event Handling

    /// <summary>
    /// Exactly one of the two results is set: the as-casts leave the non-matching one null.
    /// </summary>
    private void OnSubmit(object? sender, IAnsprechpartnerViewModel o)
    {
        ResultingLieferant = o as LieferantViewModel;
        ResultingKunde = o as KundeViewModel;
        // Confirms as if the commit button was used, with the result already set by the
        // double-click.
        ConfirmDialogWith(_saveCommand);
    }

    #endregion

    private void SetHeaderInformations()
    {
        base.HeaderInformation.Title = Resources.KundeninfosAnpassenDialog_Titel;
        base.HeaderInformation.SubTitle = Resources.KundeninfosAnpassenDialog_Subtitel;
        base.HeaderInformation.DocumentationLink = Uri.TryCreate(Resources.KundeninfosAnpassenDialog_Dokulink, UriKind.Absolute, out var doku) ? doku : null;
    }

    /// <summary>
    /// True when the active tab's list has exactly one row selected; other tabs are left to
    /// SetDialogResult, which rejects them.
    /// </summary>
    internal bool HasSingleSelection() => _contentController.ViewModel.CurrentlySelectedTabIndex switch
    {
        0 => _contentController.ViewModel.SelectKundeViewModel.KundenListViewModel.SelectedItems.Count == 1,
        1 => _contentController.ViewModel.SelectLieferantViewModel.LieferantenListViewModel.SelectedItems.Count == 1,
        _ => true,
    };

    /// <summary>
    /// Reads the result from the active tab's list selection. Single() throws unless exactly one
    /// row is selected; the commit command is enabled only then (HasSingleSelection).
    /// </summary>
    internal void SetDialogResult()
    {
        switch (_contentController.ViewModel.CurrentlySelectedTabIndex)
        {
            // Tab 0 is the customer tab, matching the order in the content view model's
            // constructor.
            case 0:
                ResultingKunde = _contentController.ViewModel.SelectKundeViewModel.KundenListViewModel.SelectedItems.Single();
                ResultingLieferant = null;
                break;
            case 1:
                ResultingKunde = null;
                ResultingLieferant = _contentController.ViewModel.SelectLieferantViewModel.LieferantenListViewModel.SelectedItems.Single();
                break;
            // Any tab other than 0 or 1 is rejected, so a new tab needs a case here.
            default:
                throw new InvalidOperationException("Der angeforderte Index " +
                                                    _contentController.ViewModel.CurrentlySelectedTabIndex.ToString(CultureInfo.InvariantCulture) +
                                                    " wird noch nicht behandelt.");
        }
    }
}
