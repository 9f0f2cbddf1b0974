/*
 * Opens the record that a workflow history entry points to. The binding passes a two-element array
 * holding a VorgangKey and a WorkflowObjectId. CanExecute validates the array, Execute unpacks it,
 * and Open dispatches on the id to one helper per record kind. Every helper builds its target key
 * from the same kVorgang number, so the id alone decides what kind of record that number names.
 * Invoices also depend on Context, as in RechnungOeffnenCommand.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using System;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Workflow;
using CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Editors.Historie;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;

internal class WorkflowEntryOeffnenCommand : HistoryContextCommandBase<object[]>
{
   private readonly IRechnungCoreConnector _rechnungCoreConnector;
   private readonly IKundeBearbeitenDialogService _kundeBearbeitenDialogService;
   private readonly IRechnungskorrekturCoreConnector _rechnungskorrekturCoreConnector;
   private readonly IKundenverwaltungCoreConnector _kundenverwaltungCoreConnector;
   private readonly IRetourenCoreConnector _retourenCoreConnector;
   private readonly IVersandverwaltungCoreConnector _versandverwaltungCoreConnector;
   private readonly IAuftragsdetailsDialogService _auftragsdetailsDialogService;

   public WorkflowEntryOeffnenCommand(
      IRechnungCoreConnector rechnungCoreConnector, IKundeBearbeitenDialogService kundeBearbeitenDialogService,
      IRechnungskorrekturCoreConnector rechnungskorrekturCoreConnector, IKundenverwaltungCoreConnector kundenverwaltungCoreConnector,
      IRetourenCoreConnector retourenCoreConnector, IVersandverwaltungCoreConnector versandverwaltungCoreConnector,
      IAuftragsdetailsDialogService auftragsdetailsDialogService)
   {
      this._rechnungCoreConnector = rechnungCoreConnector;
      this._kundeBearbeitenDialogService = kundeBearbeitenDialogService;
      this._rechnungskorrekturCoreConnector = rechnungskorrekturCoreConnector;
      this._kundenverwaltungCoreConnector = kundenverwaltungCoreConnector;
      this._retourenCoreConnector = retourenCoreConnector;
      this._versandverwaltungCoreConnector = versandverwaltungCoreConnector;
      this._auftragsdetailsDialogService = auftragsdetailsDialogService;
   }

   public override bool CanExecute(object[] parameter)
   {
      // A null array disables the command.
      if (parameter is null) { return false; }
      // A wrong length throws instead of returning false, so a mis-built array shows up at once
      // rather than leaving the command silently disabled.
      if (parameter.Length != 2) { throw new InvalidOperationException(); }
      // The element order is fixed: index 0 holds the VorgangKey and index 1 the WorkflowObjectId.
      // An element of another type makes the cast throw.
      var workflowObjectId = (WorkflowObjectId)parameter[1];
      var vorgangsKey = (VorgangKey)parameter[0];
      // Both values must be set; WorkflowObjectId.NONE or VorgangKey.Empty disables the command.
      return workflowObjectId != WorkflowObjectId.NONE && vorgangsKey != VorgangKey.Empty;
   }

   public override void Execute(object[] parameter)
   {
      // Execute repeats only the shape check and not the NONE and Empty test, so a direct call
      // with NONE reaches Open and matches no case there.
      if (parameter is null || parameter.Length != 2) { throw new InvalidOperationException(); }
      var vorgangsKey = (VorgangKey)parameter[0];
      var workflowObjectId = (WorkflowObjectId)parameter[1];
      this.Open(vorgangsKey, workflowObjectId);
   }

   private void Open(VorgangKey vorgangKey, WorkflowObjectId workflowObjectId)
   {
      // Ids without a case here, NONE included, open nothing and show no message. For example, {
      // kVorgang 17, RETOURE } reaches OpenRetoure and then EditRetoure with a key built from 17.
      switch (workflowObjectId)
      {
         case WorkflowObjectId.KUNDE:
            this.OpenKunde(vorgangKey);
            break;
         case WorkflowObjectId.AUFTRAG:
            this.OpenAuftrag(vorgangKey);
            break;
         case WorkflowObjectId.RECHNUNG:
            this.OpenRechnung(vorgangKey);
            break;
         case WorkflowObjectId.GUTSCHRIFT:
            this.OpenGutschrift(vorgangKey);
            break;
         case WorkflowObjectId.ANGEBOT:
            this.OpenAngebot(vorgangKey);
            break;
         case WorkflowObjectId.RETOURE:
            this.OpenRetoure(vorgangKey);
            break;
         case WorkflowObjectId.LIEFERSCHEIN:
            this.OpenLieferschein(vorgangKey);
            break;
      }
   }

   private void OpenLieferschein(VorgangKey vorgangKey)
   {
      // The target-typed new builds the connector's own key type from kVorgang, the same pattern
      // every helper below uses.
      this._versandverwaltungCoreConnector.LieferscheinOeffnen(new(vorgangKey.kVorgang));
   }

   private void OpenRetoure(VorgangKey vorgangKey)
   {
      this._retourenCoreConnector.EditRetoure(new(vorgangKey.kVorgang));
   }

   private void OpenAngebot(VorgangKey vorgangKey)
   {
      // Offers open through the same order details EditModel call as orders; only the workflow id
      // differs.
      this._auftragsdetailsDialogService.EditModel(new(vorgangKey.kVorgang));
   }

   private void OpenGutschrift(VorgangKey vorgangKey)
   {
      this._rechnungskorrekturCoreConnector.Oeffnen(new(vorgangKey.kVorgang));
   }

   private void OpenRechnung(VorgangKey vorgangKey)
   {
      // This mirrors the routing in RechnungOeffnenCommand: Kunde goes to the customer connector,
      // Auftrag to the invoice connector, and any other Context opens nothing.
      switch (this.Context)
      {
         case HistoryContext.Kunde:
            this._kundenverwaltungCoreConnector.RechnungBearbeiten(new(vorgangKey.kVorgang));
            break;
         case HistoryContext.Auftrag:
            this._rechnungCoreConnector.Oeffnen(new(vorgangKey.kVorgang));
            break;
      }
   }

   private void OpenKunde(VorgangKey vorgangKey)
   {
      this._kundeBearbeitenDialogService.EditKunde(new(vorgangKey.kVorgang));
   }

   private void OpenAuftrag(VorgangKey vorgangKey)
   {
      this._auftragsdetailsDialogService.EditModel(new(vorgangKey.kVorgang));
   }
}
