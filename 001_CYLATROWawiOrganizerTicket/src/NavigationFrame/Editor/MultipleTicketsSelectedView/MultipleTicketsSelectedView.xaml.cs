/*
 * Code-behind for the multiple-ticket view; it only loads its markup and is tied to
 * MultipleTicketsSelectedViewModel through IViewFor.
 */
using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.MultipleTicketsSelectedView
{
    public partial class MultipleTicketsSelectedView : UserControl, IViewFor<MultipleTicketsSelectedViewModel>
    {
        public MultipleTicketsSelectedView()
        {
            InitializeComponent();
        }
    }
}
