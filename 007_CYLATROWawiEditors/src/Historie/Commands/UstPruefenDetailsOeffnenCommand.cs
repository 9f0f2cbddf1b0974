/*
 * Shows a history entry's text in the info dialog under the InfoDialog_Title_UstPruefung title.
 */
namespace CYLATRO.Wawi.Editors.Historie.Commands;

using CYLATRO.Wawi.Editors.Historie.InfoDialog;
using CYLATRO.Wawi.Editors.Properties;

internal class UstPruefenDetailsOeffnenCommand : HistoryContextCommandBase<string>
{
   private readonly IInfoDialogService _infoDialogService;

   public UstPruefenDetailsOeffnenCommand(IInfoDialogService infoDialogService) => this._infoDialogService = infoDialogService;

   /// <summary>
   /// Only text that begins with the XML declaration prefix enables the command. Null or any other
   /// text disables it before the base check runs.
   /// </summary>
   public override bool CanExecute(string parameter) => parameter is not null && parameter.StartsWith("<?xml") && base.CanExecute(parameter);

   public override void Execute(string infoMessage) => this._infoDialogService.ShowInfo(Resources.InfoDialog_Title_UstPruefung, infoMessage);
}
