/*
 * Delete command that receives the current selection as plain objects, keeps only mailbox list
 * rows and passes them to the main controller's DeletePostfach.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung;

using System.Collections.Generic;
using System.Linq;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachListe;

public class DeletePostfachCommand : CommandBase<IReadOnlyCollection<object>>
{
    private readonly TicketPostfachVerwaltungController _controller;

    internal DeletePostfachCommand(TicketPostfachVerwaltungController controller)
    {
        _controller = controller;
    }

    public override void Execute(IReadOnlyCollection<object> parameter)
    {
        _controller.DeletePostfach(parameter.OfType<PostfachListViewModel>().ToList());
    }

    /// <summary>
    /// Disabled for a null or empty selection; a selection holding no mailbox rows still enables it
    /// and then passes an empty list.
    /// </summary>
    public override bool CanExecute(IReadOnlyCollection<object> parameter) => parameter?.Any() == true;
}
