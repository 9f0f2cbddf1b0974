/*
 * WPF user control whose constructor loads its XAML layout; it is marked as the view for
 * PostfachListeViewModel.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe
{
	public partial class PostfachListeView : UserControl, IViewFor<PostfachListeViewModel>
	{
		public PostfachListeView()
		{
			this.InitializeComponent();
		}
	}
}
