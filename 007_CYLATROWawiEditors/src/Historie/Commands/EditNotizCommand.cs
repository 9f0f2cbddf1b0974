/*
 * Command that switches an editable note into edit mode, under the same conditions as deleting
 * one.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class EditNotizCommand : CommandBase<NotizViewModel>
{
   private readonly HistorieEditorController _historieController;

   public EditNotizCommand(HistorieEditorController controller)
   {
      this._historieController = controller;
   }

   public override bool CanExecute(NotizViewModel? vm) => vm is not null && vm.IsEditable && this._historieController.ViewModel is not null && !this._historieController.ViewModel.IsReadOnly;

   public override void Execute(NotizViewModel? vm)
   {
      if (this.CanExecute(vm) is false)
      {
         return;
      }

      // Only a flag on the note view model is set and nothing is saved here; the null-forgiving
      // operator relies on the CanExecute check above.
      vm!.EditModeEnabled = true;
   }
}
