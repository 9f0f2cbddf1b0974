/*
 * Content controller for a dialog that shows a title and a text: Init fills the view model created
 * in the constructor, and CopyToClipboard puts the current text on the WPF clipboard.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.Controller;
using System.Windows;

namespace CYLATRO.Wawi.Editors.Historie.InfoDialog;

internal class InfoDialogController : WawiContentControllerBase<InfoDialogViewModel>
{
    public InfoDialogController()
    {
        ViewModel = new InfoDialogViewModel();
    }

    internal void Init(string title, string info)
    {
        ViewModel.Title = title;
        ViewModel.Info = info;
    }

    public void CopyToClipboard()
    {
        Clipboard.SetText(ViewModel.Info);
    }
}
