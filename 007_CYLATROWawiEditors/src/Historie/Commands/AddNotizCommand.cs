/*
 * Command that asks HistorieEditorController to add a note, and is enabled only while the editor
 * can take one.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Mvvm.Command;

internal class AddNotizCommand : CommandBase
{
   private readonly HistorieEditorController _controller;

   public AddNotizCommand(HistorieEditorController controller) => this._controller = controller;

   public override void Execute(object? parameter) => this._controller.AddNotiz();

   /// <summary>
   /// All four conditions must hold: a model is attached, no item is already in edit mode, and a
   /// view model exists and is not read-only.
   /// </summary>
   public override bool CanExecute(object? parameter) => this._controller.HasModelAttached
                                                      && !this._controller.HasItemInEditMode
                                                      && this._controller.ViewModel is not null
                                                      && !this._controller.ViewModel.IsReadOnly;
}
