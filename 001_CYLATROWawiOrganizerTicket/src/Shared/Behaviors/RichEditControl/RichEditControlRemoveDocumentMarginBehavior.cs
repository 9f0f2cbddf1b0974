/*
 * Resets each loaded document so the caret sits at its start and no section keeps page margins or
 * header and footer offsets.
 */
using DevExpress.Xpf.RichEdit;
using CYLATRO.Framework.UI.WPF.Behaviors;
using System.Linq;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Behaviors.RichEditControl;

public sealed class RichEditControlRemoveDocumentMarginBehavior : BehaviorBase<DevExpress.Xpf.RichEdit.RichEditControl>
{
    protected override void SubscribeForEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
    {
        control.DocumentLoaded += OnDocumentLoaded;

        base.SubscribeForEvents(control);
    }

    protected override void UnsubscribeFromEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
    {
        control.DocumentLoaded -= OnDocumentLoaded;

        base.UnsubscribeFromEvents(control);
    }

    private void OnDocumentLoaded(object sender, System.EventArgs e)
    {
        AssociatedObject.Document.CaretPosition = AssociatedObject.Document.Range.Start;

        // Runs on each DocumentLoaded. Null sections and sections without margins are filtered
        // out, and all six margin values are set to zero.
        foreach (var section in AssociatedObject.Document.Sections.Where(section => section?.Margins != null))
        {
            section.Margins.Left = 0;
            section.Margins.Top = 0;
            section.Margins.Right = 0;
            section.Margins.Bottom = 0;
            section.Margins.HeaderOffset = 0;
            section.Margins.FooterOffset = 0;
        }
    }
}
