/*
 * Shows a message from the history by passing its key straight to the customer connector's
 * NachrichtAnzeigen. Unlike most sibling open commands, no key or existence check is made before
 * that call.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.CoreConnector.Contracts.Kundenverwaltung;

internal class NachrichtOeffnenCommand : HistoryContextCommandBase<NachrichtKey>
{
   private readonly IKundenverwaltungCoreConnector _coreConnector;

   public NachrichtOeffnenCommand(IKundenverwaltungCoreConnector coreConnector)
   {
      coreConnector.ArgumentNotNull(nameof(coreConnector));
      this._coreConnector = coreConnector;
   }

   public override void Execute(NachrichtKey nachrichtKey) => this._coreConnector.NachrichtAnzeigen(nachrichtKey);
}
