/*
 * Opens a delivery note from the history through the shipping connector. Keys that are not
 * existing are dropped quietly, and a message box warns when the note is gone from the database.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;

internal class LieferscheinOeffnenCommand : HistoryContextCommandBase<LieferscheinKey>
{
   private readonly IVersandverwaltungCoreConnector _versandConnector;
   private readonly IMessageWindowService _messageService;
   private readonly DoesItExistService _existanceService = new();

   public LieferscheinOeffnenCommand(IVersandverwaltungCoreConnector versandConnector, IMessageWindowService messageService)
   {
      this._versandConnector = versandConnector;
      this._messageService = messageService;
   }

   public override void Execute(LieferscheinKey key)
   {
      // The guard here is IsExisting on the key rather than IsNew, and the parameter is not
      // declared nullable.
      if (key.IsExisting is false)
      {
         return;
      }

      // This uses the same existence lookup pattern as the other open commands, with the delivery
      // note query keyed by kLieferschein.
      if (this._existanceService.LieferscheinExists(key) is false)
      {
         this._messageService.ShowMessage(Resources.Historie_MissingObject_Lieferschein_Message, Resources.Historie_MissingObject_Lieferschein_Title, MessageBoxButton.OK, MessageBoxIcon.Exclamation);
         return;
      }

      this._versandConnector.LieferscheinOeffnen(key);
   }
}
