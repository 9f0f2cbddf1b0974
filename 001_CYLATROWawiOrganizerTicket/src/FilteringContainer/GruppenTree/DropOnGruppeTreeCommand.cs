/*
 * Handles a drop on the group tree. Nothing happens unless the drop hits a group row and the
 * current user passes the check for the ErweiterterAbzug right. Ticket rows take precedence: if
 * any are dragged, they go to the controller and any dragged groups are ignored. Otherwise the
 * dragged group nodes are moved to a new parent after a yes/no question.
 */
using System.Linq;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Ticketlist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList;
using CYLATRO.Wawi.UserManagement.Contracts;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.DragDrop;

namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree;

/// <summary>
/// A drop on the group tree: dragged tickets go into the target group (replacing their groups unless the modifier key
/// keeps them); dragged groups move under the target, or beside it under its parent, after the user confirms.
/// </summary>
public sealed class DropOnGruppeTreeCommand : CommandBase<TreeListDropEventArgs>
{
    private readonly GruppeTreeController _controller;
    private readonly IUserAccountService _userAccountService;
    private readonly IMessageWindowService _messageWindowService;

    internal DropOnGruppeTreeCommand(GruppeTreeController controller, IUserAccountService userAccountService, IMessageWindowService messageWindowService)
    {
        _controller = controller;
        _userAccountService = userAccountService;
        _messageWindowService = messageWindowService;
    }

    public override void Execute(TreeListDropEventArgs parameter)
    {
        // A drop outside a group row (no node, or a node whose content is not a group) gives a
        // null target and ends here, as does a failed right check.
        var target = parameter.TargetNode?.Content as CheckableGruppeViewModel;
        if (target is null || !_userAccountService.AuthorizeCurrentUser(BenutzerRecht.ErweiterterAbzug))
        {
            return;
        }

        // Rows of the ticket list arrive as TicketlisteEntity; the replace flag is read from the
        // drag-drop modifiers at the moment of the drop.
        var tickets = parameter.DraggedRows.OfType<TicketlisteEntity>().ToList();
        if (tickets.Count > 0)
        {
            _controller.AddTicketsToGruppe(tickets, target, TicketListDragDropModifiers.UserWantsToReplaceGruppen());
            return;
        }

        // Rows of the tree itself arrive as TreeListNode, so their content is unwrapped first; a
        // drop with neither tickets nor groups does nothing.
        var gruppen = parameter.DraggedRows.OfType<TreeListNode>().Select(node => node.Content).OfType<CheckableGruppeViewModel>().ToList();
        if (gruppen.Count == 0)
        {
            return;
        }

        // Dropping between rows (before or after) means beside the target, so the groups take the
        // target's parent; dropping onto the row makes the target itself their parent.
        var besideTarget = parameter.DropTargetType is DropTargetType.InsertRowsBefore or DropTargetType.InsertRowsAfter;
        var newParent = _controller.GetParentForDrop(target, besideTarget);
        var question = newParent is null
            ? Resources.Tagbaum_DragAndDrop_TagsVerschieben_Abfrage_OhneVater
            : Resources.Tagbaum_DragAndDrop_TagsVerschieben_Abfrage_MitVater;
        // The question has its own text for the no-parent case (moving to the top level); No is
        // the default button, and any answer but Yes leaves the tree as it is.
        if (_messageWindowService.ShowMessage(question, Resources.Header_Gruppebaum, MessageBoxButton.YesNo, MessageBoxIcon.Question, DialogResult.No) == DialogResult.Yes)
        {
            _controller.ChangeParentOfGruppen(newParent, gruppen);
        }
    }
}
