/*
 * Hands a drop event from the view to the attachments controller, which adds the dropped files;
 * only code in this assembly can create it, since the constructor is internal.
 */
using System.Windows;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

public class AddUploadedFileThroughDragDropCommand : CommandBase
{
    private readonly AttachmentsController _controller;

    internal AddUploadedFileThroughDragDropCommand(AttachmentsController controller)
    {
        _controller = controller;
    }

    public override void Execute(object parameter)
    {
        if (parameter is null) return;
        // A non-null parameter that is not a DragEventArgs makes this cast throw
        // InvalidCastException.
        _controller.AddAttachmentsFromDropOperation((DragEventArgs)parameter);
    }
}
