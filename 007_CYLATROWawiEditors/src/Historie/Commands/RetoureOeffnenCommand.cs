/*
 * Opens a return from the history with the returns connector's EditRetoure. New keys are skipped,
 * and an exclamation message box is shown when the return no longer exists.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;

internal class RetoureOeffnenCommand : HistoryContextCommandBase<RetoureKey>
{
   private readonly IRetourenCoreConnector _connector;
   private readonly IMessageWindowService _messageService;
   private readonly DoesItExistService _existanceService = new();

   public RetoureOeffnenCommand(IRetourenCoreConnector connector, IMessageWindowService messageService)
   {
      this._connector = connector;
      this._messageService = messageService;
   }

   public override void Execute(RetoureKey? key)
   {
      if (key.IsNew() is true) { return; }

      // The lookup uses the key's kRmRetoure value and runs before EditRetoure, so a deleted
      // return ends in a message instead of the editor.
      if (this._existanceService.RetoureExists(key) is false)
      {
         this._messageService.ShowMessage(Resources.Historie_MissingObject_Retoure_Message, Resources.Historie_MissingObject_Retoure_Title, MessageBoxButton.OK, MessageBoxIcon.Exclamation);
         return;
      }

      this._connector.EditRetoure(key);
   }
}
