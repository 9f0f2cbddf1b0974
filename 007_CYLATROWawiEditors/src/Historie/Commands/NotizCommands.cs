/*
 * Builds and holds the full set of commands the history editor binds to. Three note commands act
 * through HistorieEditorController, and the open commands each route one kind of key to another
 * module's connector or dialog service. The constructor receives every dependency once and hands
 * each command only what it uses, so instances such as the message service and the customer
 * connector are shared across commands. SetContext passes in the hosting screen's HistoryContext,
 * which the invoice and workflow commands use to choose their target.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.CoreConnector.Contracts.Beschaffung;
using CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Retouren;
using CYLATRO.Wawi.CoreConnector.Contracts.Verkaufsverwaltung;
using CYLATRO.Wawi.CoreConnector.Contracts.Versandverwaltung;
using CYLATRO.Wawi.Editors.Historie;
using CYLATRO.Wawi.Editors.Historie.InfoDialog;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.KundeBearbeiten;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;
using CYLATRO.Wawi.Verkaufsverwaltung.Contracts.Auftragsdetails;

internal class NotizCommands
{
   /// <summary>
   /// Every command is created here and kept for the lifetime of this object. The getter-only
   /// properties below expose these same instances, so bindings and SetContext reach the same
   /// command objects.
   /// </summary>
   public NotizCommands(HistorieEditorController controller, IKundenverwaltungCoreConnector kundeConnector, IVerkaufsverwaltungCoreConnector verkaufsConnector, IRetourenCoreConnector retoureConnector, IRechnungCoreConnector rechnungsConnector, IRechnungskorrekturCoreConnector rechnungskorrekturConnector, IKundeBearbeitenDialogService kundeBearbeitenDialogService, IVersandverwaltungCoreConnector versandverwaltungCoreConnector, IAuftragsdetailsDialogService auftragsdetailsDialogService, IBeschaffungCoreConnector einkaufCoreConnector, IInfoDialogService infoDialogService, IMessageWindowService messageService)
   {
      this.AddNotizCommand = new AddNotizCommand(controller);
      this.DeleteNotizCommand = new DeleteNotizCommand(controller);
      this.EditNotizCommand = new EditNotizCommand(controller);
      this.AuftragOeffnenCommand = new AuftragOeffnenCommand(auftragsdetailsDialogService, messageService);
      this.RetoureOeffnenCommand = new RetoureOeffnenCommand(retoureConnector, messageService);
      // The invoice command needs both the customer and the invoice connector, because it picks
      // one of them by context.
      this.RechnungOeffnenCommand = new RechnungOeffnenCommand(kundeConnector, rechnungsConnector, messageService);
      this.RechnungskorrekturOeffnenCommand = new RechnungskorrekturOeffnenCommand(rechnungskorrekturConnector, messageService);
      // The workflow command takes the most dependencies, because a workflow entry can point at a
      // customer, order, offer, invoice, credit note, return or delivery note.
      this.WorkflowEntryOeffnenCommand = new WorkflowEntryOeffnenCommand(rechnungsConnector, kundeBearbeitenDialogService, rechnungskorrekturConnector, kundeConnector, retoureConnector, versandverwaltungCoreConnector, auftragsdetailsDialogService);
      this.NachrichtOeffnenCommand = new NachrichtOeffnenCommand(kundeConnector);
      this.ZahlungsErinnerungOeffnenCommand = new ZahlungsErinnerungOeffnenCommand();
      this.LieferscheinOeffnenCommand = new LieferscheinOeffnenCommand(versandverwaltungCoreConnector, messageService);
      this.ZahlungOeffnenCommand = new ZahlungOeffnenCommand(verkaufsConnector, messageService);
      this.AbonnementOeffnenCommand = new AbonnementOeffnenCommand();
      this.LieferantenBestellungOeffnenCommand = new LieferantenBestellungOeffnenCommand(einkaufCoreConnector,messageService);
      this.UstPruefenDetailsOeffnenCommand = new UstPruefenDetailsOeffnenCommand(infoDialogService);
   }

   public AddNotizCommand AddNotizCommand { get; }
   public DeleteNotizCommand DeleteNotizCommand { get; }
   public EditNotizCommand EditNotizCommand { get; }
   public AuftragOeffnenCommand AuftragOeffnenCommand { get; }
   public RetoureOeffnenCommand RetoureOeffnenCommand { get; }
   public RechnungOeffnenCommand RechnungOeffnenCommand { get; }
   public RechnungskorrekturOeffnenCommand RechnungskorrekturOeffnenCommand { get; }
   public WorkflowEntryOeffnenCommand WorkflowEntryOeffnenCommand { get; }
   public NachrichtOeffnenCommand NachrichtOeffnenCommand { get; }
   public ZahlungsErinnerungOeffnenCommand ZahlungsErinnerungOeffnenCommand { get; }
   public LieferscheinOeffnenCommand LieferscheinOeffnenCommand { get; }
   public ZahlungOeffnenCommand ZahlungOeffnenCommand { get; }
   public AbonnementOeffnenCommand AbonnementOeffnenCommand { get; }
   public LieferantenBestellungOeffnenCommand LieferantenBestellungOeffnenCommand { get; }
   public UstPruefenDetailsOeffnenCommand UstPruefenDetailsOeffnenCommand { get; }

   /// <summary>
   /// Copies one context into each of the twelve open commands. The add, delete and edit note
   /// commands derive from CommandBase directly and have no Context. Each call overwrites the
   /// previous value, so calling it again retargets the invoice routing in RechnungOeffnenCommand
   /// and WorkflowEntryOeffnenCommand.
   /// </summary>
   public void SetContext(HistoryContext context)
   {
      this.AuftragOeffnenCommand.Context = context;
      this.RechnungOeffnenCommand.Context = context;
      this.RetoureOeffnenCommand.Context = context;
      this.RechnungskorrekturOeffnenCommand.Context = context;
      this.WorkflowEntryOeffnenCommand.Context = context;
      this.NachrichtOeffnenCommand.Context = context;
      this.ZahlungsErinnerungOeffnenCommand.Context = context;
      this.LieferscheinOeffnenCommand.Context = context;
      this.ZahlungOeffnenCommand.Context = context;
      this.AbonnementOeffnenCommand.Context = context;
      this.LieferantenBestellungOeffnenCommand.Context = context;
      this.UstPruefenDetailsOeffnenCommand.Context = context;
   }
}
