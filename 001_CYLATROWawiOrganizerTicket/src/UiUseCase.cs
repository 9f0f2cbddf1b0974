namespace CYLATRO.Wawi.Organizer.Ticket
{
	/// <summary>
	/// This object describes the UseCase and provides a number for it
	/// </summary>
	enum UiUseCase
    {
        /// <summary>
        /// Names of the UI use cases reported to telemetry.
        /// </summary>
        CreateTicketFromRetoure,

        CreateTicketThroughDialog,

        EditTicketThroughDialog,

        DeleteTicket,

        MergeTicket,

        RestoreTicket,

        MoveTicketToPaperbin,

        /// <summary>
        /// QuickFilter "Alle" was selected
        /// </summary>
        SelectQuickFilter,

        /// <summary>
        /// A filter was selected
        /// </summary>
        SelectFilter,

        #region KundeEditieren

        KundeEditieren,

        #endregion KundeEditieren

        #region EinagngsbaLal

        /// <summary>
        /// On telemetry if a ticket was created for a input channel
        /// </summary>
        CreateTicketFromInputChannel,

        #endregion EinagngsbaLal

        #region Paperbin

        SelectPaperbin,

        DeselectPaperbin,

        #endregion Paperbin

        #region TicketListe

        /// <summary>
        /// All visible Tickets are filtered
        /// </summary>
        FilterTickets,

        ChangeGruppeOnTicket,

        ChangeShowEmbeddedImages,

        SelectTicketsInUi,

        #endregion TicketListe

        #region Ticketdetails

        AddMessageToTicket,

        ChangeTicketMessage,

        ChangeTicketFromMailCrawler,

        RespondToTicket,

        KundeLieferantInTicketdetailsGesetzt,

        KundeLieferantInKontextmenueGesetzt,

        #endregion Ticketdetails

        #region Toolbar

        RefreshAllData,

        #endregion Toolbar
    }
}
