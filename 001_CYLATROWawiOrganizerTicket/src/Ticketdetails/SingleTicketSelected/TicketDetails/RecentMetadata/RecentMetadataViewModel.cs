/*
 * Holds the display texts and keys of a customer's most recent order, plus the three commands that
 * open the order, the customer and the delivery note. Values are set only through internal
 * setters, which the controller uses. The string properties go through SetField. The three key
 * properties are plain auto-properties, read by the commands' CanExecute checks.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.RecentMetadata;

public class RecentMetadataViewModel : WawiViewModelBase
{
    private string? _lieferstatusLetzterAuftrag;
    private string? _auftragsnummerLetzterAuftrag;
    private string? _kundennummerLetzterAuftrag;
    private string? _summeLetzterAuftrag;
    private string? _zahlungsartLetzterAuftrag;
    private string? _versandartLetzterAuftrag;
    private string? _lieferscheinnummerLetzterAuftrag;

    /// <summary>
    /// The controller creates these commands with CanExecute checks that read this instance's keys,
    /// so they are passed in rather than built here.
    /// </summary>
    internal RecentMetadataViewModel(
        DelegateCommand openAuftragCommand,
        DelegateCommand openKundeCommand,
        DelegateCommand openLieferscheinCommand)
    {
        OpenAuftragCommand = openAuftragCommand;
        OpenKundeCommand = openKundeCommand;
        OpenLieferscheinCommand = openLieferscheinCommand;
    }

    public DelegateCommand OpenAuftragCommand { get; }

    public DelegateCommand OpenKundeCommand { get; }

    public DelegateCommand OpenLieferscheinCommand { get; }

    /// <summary>
    /// Null until InitializeData runs and again after ClearData; OpenKundeCommand is disabled while
    /// it is null.
    /// </summary>
    public KundeKey KundeKeyLetzterAuftrag { get; internal set; }

    public LieferscheinKey LieferscheinKeyLetzterAuftrag { get; internal set; }

    public VerkaufAuftragKey BestellungKeyLetzterAuftrag { get; internal set; }

    public string AuftragsnummerLetzterAuftrag
    {
        get => _auftragsnummerLetzterAuftrag;
        internal set => SetField(ref _auftragsnummerLetzterAuftrag, value);
    }

    public string LieferstatusLetzterAuftrag
    {
        get => _lieferstatusLetzterAuftrag;
        internal set => SetField(ref _lieferstatusLetzterAuftrag, value);
    }

    public string KundennummerLetzterAuftrag
    {
        get => _kundennummerLetzterAuftrag;
        internal set => SetField(ref _kundennummerLetzterAuftrag, value);
    }

    public string SummeLetzterAuftrag
    {
        get => _summeLetzterAuftrag;
        internal set => SetField(ref _summeLetzterAuftrag, value);
    }

    public string ZahlungsartLetzterAuftrag
    {
        get => _zahlungsartLetzterAuftrag;
        internal set => SetField(ref _zahlungsartLetzterAuftrag, value);
    }

    public string VersandartLetzterAuftrag
    {
        get => _versandartLetzterAuftrag;
        internal set => SetField(ref _versandartLetzterAuftrag, value);
    }

    public string LieferscheinnummerLetzterAuftrag
    {
        get => _lieferscheinnummerLetzterAuftrag;
        internal set => SetField(ref _lieferscheinnummerLetzterAuftrag, value);
    }
}
