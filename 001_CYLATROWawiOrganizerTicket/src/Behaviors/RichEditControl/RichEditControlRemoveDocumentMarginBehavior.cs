/*
 * Removes the page margins from every document loaded into a RichEditControl. On DocumentLoaded
 * the behavior moves the caret to the document start. It then sets the left, top, right and bottom
 * margins and the header and footer offsets of each section to zero.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.RichEditControl
{
    using System.Linq;

    using DevExpress.Xpf.RichEdit;

    using global::CYLATRO.Wawi.Style.Behaviors;

    public sealed class RichEditControlRemoveDocumentMarginBehavior : BehaviorBase<DevExpress.Xpf.RichEdit.RichEditControl>
    {
        protected override void SubscribeForEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
        {
            control.DocumentLoaded += this.OnDocumentLoaded;

            base.SubscribeForEvents(control);
        }

        protected override void UnsubscribeFromEvents(DevExpress.Xpf.RichEdit.RichEditControl control)
        {
            control.DocumentLoaded -= this.OnDocumentLoaded;

            base.UnsubscribeFromEvents(control);
        }

        private void OnDocumentLoaded(object sender, System.EventArgs e)
        {
            this.AssociatedObject.Document.CaretPosition = this.AssociatedObject.Document.Range.Start;

            // Sections that are null, or whose Margins are null, are skipped instead of throwing.
            foreach (var section in this.AssociatedObject.Document.Sections.Where(
                section => section?.Margins != null))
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
}
