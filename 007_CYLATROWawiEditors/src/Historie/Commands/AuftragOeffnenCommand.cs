/*
 * Opens a sales order from the history. A new key is ignored, a key whose order is no longer in
 * the database gets an exclamation message box, and any other key goes to the order details
 * dialog.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Editors.Historie;
using CYLATRO.Wawi.Editors.Historie.Data;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;

internal class AuftragOeffnenCommand : HistoryContextCommandBase<VerkaufAuftragKey>
{
   private readonly IAuftragsdetailsDialogService _auftragsdetailsDialogService;
   private readonly IMessageWindowService _messageService;
   private readonly DoesItExistService _existanceService = new();

   public AuftragOeffnenCommand(IAuftragsdetailsDialogService auftragsdetailsDialogService, IMessageWindowService messageService)
   {
      this._auftragsdetailsDialogService = auftragsdetailsDialogService;
      this._messageService = messageService;
   }

   public override void Execute(VerkaufAuftragKey? key)
   {
      // A new key has no stored row yet, so there is nothing to look up or open.
      if (key.IsNew() is true) { return; }

      this.AuftragOeffnen(key);
   }

   private void AuftragOeffnen(VerkaufAuftragKey key)
   {
      // The order is looked up before opening, so a deleted order ends in a message instead of the
      // dialog.
      if (this._existanceService.AuftragExists(key) is false)
      {
         this._messageService.ShowMessage(Resources.Historie_MissingObject_Auftrag_Message, Resources.Historie_MissingObject_Auftrag_Title, MessageBoxButton.OK, MessageBoxIcon.Exclamation);
         return;
      }
      this._auftragsdetailsDialogService.OpenModel(key);
   }
}
