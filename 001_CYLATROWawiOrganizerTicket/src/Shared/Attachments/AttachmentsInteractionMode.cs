namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
	/// <summary>
	/// What kind of interaction mode does the user have on the attachments control?
	/// </summary>
	enum AttachmentsInteractionMode
    {
		/// <summary>
		/// The user may only read from the control.
		/// </summary>
		Readonly, 

		/// <summary>
		/// The user may add or remove atatchments.
		/// </summary>
		ReadWrite
    }
}
