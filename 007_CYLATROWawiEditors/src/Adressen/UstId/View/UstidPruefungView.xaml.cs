/*
 * Code-behind of the VAT-check view; it only loads its XAML and is tied to the editor view model
 * through IViewFor.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;

namespace CYLATRO.Wawi.Editors.Adressen.UstId.View
{
    public partial class UstidPruefungView : UserControl, IViewFor<UstidPruefungEditorViewModel>
    {
        public UstidPruefungView()
        {
            InitializeComponent();
        }
    }
}
