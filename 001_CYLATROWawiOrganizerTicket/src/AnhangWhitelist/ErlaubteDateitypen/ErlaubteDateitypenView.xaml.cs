/*
 * Code-behind for the allowed file types view, which only loads its markup through
 * InitializeComponent.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen
{
	public partial class ErlaubteDateitypenView : UserControl, IViewFor<ErlaubteDateitypenViewModel>
	{
		public ErlaubteDateitypenView()
		{
			InitializeComponent();
		}
	}
}
