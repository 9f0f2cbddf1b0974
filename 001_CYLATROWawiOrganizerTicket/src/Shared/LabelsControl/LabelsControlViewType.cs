/*
 * Display modes for the labels control; Simple is the default zero value.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.LabelsControl
{
    public enum LabelsControlViewType
    {
        Simple,
        Extended
    }
}
