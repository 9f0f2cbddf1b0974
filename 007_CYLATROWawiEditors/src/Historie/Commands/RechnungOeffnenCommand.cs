/*
 * Opens an invoice from the history. New keys are skipped and a missing invoice gets an
 * exclamation message box. An existing invoice opens either in the customer module's invoice
 * editor or through the sales invoice connector, depending on the Context set through
 * NotizCommands.SetContext.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.Editors.Historie;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

internal class RechnungOeffnenCommand : HistoryContextCommandBase<RechnungKey>
{
   private readonly IKundenverwaltungCoreConnector _kundenConnector;
   private readonly IRechnungCoreConnector _rechnungsConnector;
   private readonly IMessageWindowService _messageService;
   private readonly DoesItExistService _existanceService = new();

   public RechnungOeffnenCommand(IKundenverwaltungCoreConnector kundenConnector, IRechnungCoreConnector rechnungsConnector, IMessageWindowService messageService)
   {
      this._kundenConnector = kundenConnector;
      this._rechnungsConnector = rechnungsConnector;
      this._messageService = messageService;
   }

   public override void Execute(RechnungKey? key)
   {
      // This is checked before the database lookup, so a new key never triggers a query.
      if (key.IsNew() is true)
      {
         return;
      }
      this.RechnungOeffnen(key);
   }

   private void RechnungOeffnen(RechnungKey key)
   {
      // If the row has been deleted, the message box ends the command and neither connector is
      // called. For example, with Context Auftrag and an existing key, control passes on to the
      // switch and reaches _rechnungsConnector.Oeffnen.
      if (this._existanceService.RechnungExists(key) is false)
      {
         this._messageService.ShowMessage(Resources.Historie_MissingObject_Rechnung_Message, Resources.Historie_MissingObject_Rechnung_Title, MessageBoxButton.OK, MessageBoxIcon.Exclamation);
         return;
      }
      // The customer screen and the order screen each have their own invoice editor. Any other
      // context opens nothing, silently.
      switch (this.Context)
      {
         case HistoryContext.Kunde:
            this._kundenConnector.RechnungBearbeiten(key);
            break;
         case HistoryContext.Auftrag:
            this._rechnungsConnector.Oeffnen(key);
            break;
      }
   }
}
