/*
 * Opens a supplier order from the history through the procurement connector. Null or new keys are
 * skipped, and an exclamation message box is shown when the order no longer exists.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;

internal class LieferantenBestellungOeffnenCommand : HistoryContextCommandBase<LieferantenBestellungKey>
{
   private readonly IBeschaffungCoreConnector _einkaufCoreConnector;
   private readonly IMessageWindowService _messageService;
   private readonly DoesItExistService _existanceService = new();

   public LieferantenBestellungOeffnenCommand(IBeschaffungCoreConnector einkaufCoreConnector, IMessageWindowService messageService)
   {
      this._einkaufCoreConnector = einkaufCoreConnector;
      this._messageService = messageService;
   }

   public override void Execute(LieferantenBestellungKey? key)
   {
      // Unlike the sibling commands that call IsNew, this check also covers a null key explicitly.
      if (key.IsNullOrNew())
      {
         return;
      }

      // The database lookup runs on every execution, so a row deleted since the history loaded is
      // caught here before the connector is called.
      if (this._existanceService.LieferantenbestellungExists(key) is false)
      {
         this._messageService.ShowMessage(Resources.Historie_MissingObject_Lieferantenbestellung_Message, Resources.Historie_MissingObject_Lieferantenbestellung_Title, MessageBoxButton.OK, MessageBoxIcon.Exclamation);
         return;

      }

      this._einkaufCoreConnector.OpenLieferantenBestellung(key);
   }
}
