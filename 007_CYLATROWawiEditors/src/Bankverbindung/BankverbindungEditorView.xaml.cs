/*
 * Code-behind for the bank connection editor window, tied to BankverbindungEditorViewModel through
 * IViewFor; it only loads its XAML.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Style.Controls;

namespace CYLATRO.Wawi.Editors.Bankverbindung;

public partial class BankverbindungEditorView : CylatroWindow, IViewFor<BankverbindungEditorViewModel>
{
    public BankverbindungEditorView()
    {
        InitializeComponent();
    }
}
