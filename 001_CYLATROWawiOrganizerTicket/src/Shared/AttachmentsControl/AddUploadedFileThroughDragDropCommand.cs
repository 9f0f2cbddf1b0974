/*
 * Passes a drop gesture's event arguments to the attachments controller's
 * AddAttachmentsFromDropOperation and ignores a null parameter.
 */
using System.Windows;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;

public class AddUploadedFileThroughDragDropCommand : CommandBase
{
    private readonly AttachmentsController _controller;

    internal AddUploadedFileThroughDragDropCommand(AttachmentsController controller)
    {
        _controller = controller;
    }

    public override void Execute(object? parameter)
    {
        if (parameter is null)
        {
            return;
        }

        // The hard cast throws for any non-null parameter that is not DragEventArgs, so the
        // binding must pass the raw drag event.
        _controller.AddAttachmentsFromDropOperation((DragEventArgs)parameter);
    }
}
