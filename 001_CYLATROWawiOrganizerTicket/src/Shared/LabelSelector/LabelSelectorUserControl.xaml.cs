/*
 * Code-behind that only loads the XAML of the view declared for LabelSelectorControlViewModel.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelSelector
{
	public partial class LabelSelectorUserControl : UserControl, IViewFor<LabelSelectorControlViewModel>
	{
        public LabelSelectorUserControl()
		{
			InitializeComponent();    
        }
	}
}
