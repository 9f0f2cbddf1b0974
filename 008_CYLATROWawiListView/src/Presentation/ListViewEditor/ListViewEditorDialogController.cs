/*
 * Hosts the list view editor controller in a dialog with Save and Cancel buttons, a subtitle and a
 * documentation link. Opening the dialog requires either of two user rights. Setup forwards the
 * layout key and default layout to the editor controller and sets the dialog title from the list's
 * name. SaveCurrentListViewLayout forwards the save to the editor controller.
 */
using System;
using System.Collections.Generic;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor;

internal sealed class ListViewEditorDialogController : DialogController<ListViewEditorController>
{
  private readonly ListViewEditorController _listViewEditorController;
  private string _listViewName;

  public ListViewEditorDialogController(ListViewEditorController listViewEditorController, IUserAccountService userAccountService)
    : base(listViewEditorController)
  {
    // Access is granted when the user holds either the right to choose the user selector or the
    // right to do so for another user.
    DialogAccessProvider = new AtLeastOneClaimRequiredAccessProvider(userAccountService, [BenutzerRecht.ListViewEditor_UserSelector_Benutzeroberflaeche_Freischalten, BenutzerRecht.ListViewEditor_UserSelector_Benutzeroberflaeche_Freischalten_FuerAnderenBenutzer], string.Format(ListViewResources.SpaltenEditor_Header_Title, "Liste"));
    _listViewEditorController = listViewEditorController;
    HeaderInformation.SubTitle = ListViewResources.SpaltenEditor_Header_Subtitle;
    // RelativeOrAbsolute lets the documentation link from the resources be either a relative or an
    // absolute URI.
    HeaderInformation.DocumentationLink = new Uri(ListViewResources.SpaltenEditor_Header_Dokulink, UriKind.RelativeOrAbsolute);
    OkCommand = new DialogCommandViewModel(CYLATRO.Wawi.Contracts.Properties.Resources.CommonButton_Speichern_WithHotkey, null, false, true);
    CancelCommand = new DialogCommandViewModel(CYLATRO.Wawi.Contracts.Properties.Resources.CommonButton_Abbrechen_WithHotkey, null, false, true);
    DialogCommands.AddRange(new IDialogCommandViewModel[]
    {
      OkCommand,
      CancelCommand,
    });
  }

  internal void Setup(ListViewLayoutKey listViewLayoutKey, GridLayout originalLayout, string displayName)
  {
    _listViewEditorController.Setup(listViewLayoutKey, originalLayout);
    // Only a null displayName falls back to the key's DisplayName. An empty or whitespace name is
    // kept as given and leads to the no-name title.
    ListViewName = displayName ?? listViewLayoutKey.DisplayName;
  }

  internal void SaveCurrentListViewLayout()
  {
    _listViewEditorController.SaveCurrentListLayout();
  }

  /// <summary>
  /// Setting the name also rewrites the dialog title. A blank name gives the no-name title, and any
  /// other name is inserted into the title format.
  /// </summary>
  private string ListViewName
  {
    get => _listViewName;
    set
    {
      _listViewName = value;
      if (string.IsNullOrWhiteSpace(_listViewName))
        HeaderInformation.Title = ListViewResources.SpaltenEditor_Header_Title_NoName;
      else
        HeaderInformation.Title = string.Format(ListViewResources.SpaltenEditor_Header_Title, _listViewName);
    }
  }

  internal IDialogCommandViewModel CancelCommand { get; set; }
  internal IDialogCommandViewModel OkCommand { get; set; }
}
