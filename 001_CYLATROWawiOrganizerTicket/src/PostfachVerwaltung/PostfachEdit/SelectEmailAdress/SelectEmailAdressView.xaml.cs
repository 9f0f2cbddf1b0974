/*
 * Code-behind for the address picker view; the constructor only loads its XAML markup.
 */
using System.Windows.Controls;
using CYLATRO.Wawi.Contracts.Mvcvm.View;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit.SelectEmailAdress
{
    public partial class SelectEmailAdressView : UserControl, IViewFor<SelectEmailAdressViewModel>
    {
        public SelectEmailAdressView()
        {
            InitializeComponent();
        }
    }
}
