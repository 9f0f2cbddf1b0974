/*
 * Code-behind for the status list view, bound to StatusVerwaltungViewModel.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.StatusVerwaltung;

using CYLATRO.Wawi.Contracts.Mvcvm.View;
using System.Windows.Controls;

public partial class StatusVerwaltungView : UserControl, IViewFor<StatusVerwaltungViewModel>{
    public StatusVerwaltungView() {
        InitializeComponent();
    }
}
