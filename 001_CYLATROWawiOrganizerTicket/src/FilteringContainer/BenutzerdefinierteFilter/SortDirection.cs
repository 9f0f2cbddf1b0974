namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
	/// <summary>
	/// Used by sortdescription.
	/// </summary>
	public enum SortDirection
    {
		/// <summary>
		///  Sorting is ascending.
		/// </summary>
		Up,

		/// <summary>
		///  Sorting is descending.
		/// </summary>
		Down
    }
}
