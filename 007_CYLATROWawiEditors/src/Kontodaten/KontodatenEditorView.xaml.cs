/*
 * Code-behind for the account-data editor view; InitializeComponent loads its XAML-defined
 * content.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Editors.Kontodaten
{
    public partial class KontodatenEditorView : UserControl, IViewFor<KontodatenEditorViewModel>
    {
        public KontodatenEditorView()
        {
            InitializeComponent();
        }
    }
}
