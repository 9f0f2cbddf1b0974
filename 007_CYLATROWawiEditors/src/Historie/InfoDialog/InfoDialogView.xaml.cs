/*
 * Code-behind of the XAML view for InfoDialogViewModel; it only loads its markup.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Editors.Historie.InfoDialog;

public partial class InfoDialogView : UserControl, IViewFor<InfoDialogViewModel>
{
    public InfoDialogView()
    {
        InitializeComponent();
    }
}
