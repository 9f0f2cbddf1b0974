namespace CYLATRO.Wawi.Organizer.Ticket.Shared.CustomControls
{
	/// <summary>
	/// Shows the type of (views) control that shows the groups (label) of a ticket.
	/// </summary>
	public enum GruppenControlViewType
    {
		/// <summary>
		/// A small control (edits) to edit groups.
		/// </summary>
		Simple,

		/// <summary>
		/// A big control (with own controller) to edit groups.
		/// </summary>
		Extended
    }
}
