/*
 * Opens an invoice correction from the history through its connector's Oeffnen. New keys are
 * dropped, and a message box warns when the correction can no longer be found in the database.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;

internal class RechnungskorrekturOeffnenCommand : HistoryContextCommandBase<RechnungskorrekturKey>
{
   private readonly IRechnungskorrekturCoreConnector _connector;
   private readonly IMessageWindowService _messageService;
   private readonly DoesItExistService _existanceService = new();

   public RechnungskorrekturOeffnenCommand(IRechnungskorrekturCoreConnector connector, IMessageWindowService messageService)
   {
      this._connector = connector;
      this._messageService = messageService;
   }

   public override void Execute(RechnungskorrekturKey? key)
   {
      if (key.IsNew() is true)
      {
         return;
      }

      // DoesItExistService reads kGutschrift from the key for this lookup. When the check fails,
      // the message box is the only outcome and Oeffnen is never reached.
      if (this._existanceService.RechnungskorrekturExists(key) is false)
      {
         this._messageService.ShowMessage(Resources.Historie_MissingObject_Rechnungskorrektur_Message, Resources.Historie_MissingObject_Rechnungskorrektur_Title, MessageBoxButton.OK, MessageBoxIcon.Exclamation);
         return;
      }

      this._connector.Oeffnen(key);
   }
}
