namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;

/// <summary>
/// Bound to payment reminder entries so the history list can offer it; the history has no
/// connector to open a reminder with, so executing it does nothing.
/// </summary>
internal class ZahlungsErinnerungOeffnenCommand : HistoryContextCommandBase<ZahlungsErinnerungKey>
{
   public override void Execute(ZahlungsErinnerungKey parameter)
   {
   }
}
