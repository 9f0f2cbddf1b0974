/*
 * History command for AbonnementKey values; its Context is assigned by NotizCommands.SetContext.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Data.Contracts.Keys;

internal class AbonnementOeffnenCommand : HistoryContextCommandBase<AbonnementKey>
{
   public override void Execute(AbonnementKey parameter)
   {
   }
}
