/*
 * Calls AuftraegeZahlungSetzen for one sales order picked in the history context, but only after
 * checking that the order has been saved and still exists.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Historie.Commands;

internal class ZahlungOeffnenCommand : HistoryContextCommandBase<VerkaufAuftragKey>
{
    private readonly IVerkaufsverwaltungCoreConnector _verkaufsConnector;
    private readonly IMessageWindowService _messageService;
    /// <summary>
    /// Created by the command itself rather than passed in through the constructor.
    /// </summary>
    private readonly DoesItExistService _existanceService = new();

    public ZahlungOeffnenCommand(
        IVerkaufsverwaltungCoreConnector verkaufsConnector,
        IMessageWindowService messageService
    )
    {
        _verkaufsConnector = verkaufsConnector;
        _messageService = messageService;
    }

    public override void Execute(VerkaufAuftragKey key)
    {
        // A new, unsaved order has nothing to look up, so the command does nothing.
        if (key.IsNew())
        {
            return;
        }
        // If the order no longer exists, the user gets an informational message instead of the
        // connector call.
        if (!_existanceService.AuftragExists(key))
        {
            _messageService.ShowMessage(
                Resources.Historie_MissingObject_Auftrag_Message,
                Resources.Historie_MissingObject_Auftrag_Title,
                MessageBoxButton.OK,
                MessageBoxIcon.Information
            );

            return;
        }

        // The connector takes a collection, so the single key is wrapped in a one-element array.
        _verkaufsConnector.AuftraegeZahlungSetzen([key]);
    }
}
