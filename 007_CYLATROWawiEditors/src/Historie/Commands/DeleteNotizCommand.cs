/*
 * Command that deletes a note through HistorieEditorController when the note is editable and the
 * history view is not read-only.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class DeleteNotizCommand : CommandBase<NotizViewModel>
{
   private readonly HistorieEditorController _historieController;

   public DeleteNotizCommand(HistorieEditorController historieController)
   {
      this._historieController = historieController;
   }

   public override bool CanExecute(NotizViewModel? vm) => vm is not null && vm.IsEditable && this._historieController.ViewModel is not null  && !this._historieController.ViewModel.IsReadOnly;

   public override void Execute(NotizViewModel? vm)
   {
      // Execute can be called without a prior CanExecute, so the check is repeated here; it also
      // ensures vm is not null when it is passed on.
      if (this.CanExecute(vm) is false)
      {
         return;
      }

      this._historieController.DeleteNotiz(vm);
   }
}
