namespace CYLATRO.Wawi.Editors.Adressen.UstId
{
	/// <summary>
	/// Values start at 1, so a default of 0 matches no member.
	/// </summary>
	public enum UstidPruefungStatus
	{
		// Prüfung noch nicht ausgeführt
		NotRequested = 1,

		// UTS gültig
		Valid = 2,

		// UTS ungültig
		Invalid = 3,

		// Prüfung konnte nicht ausgeführt werden
		Error = 4,

		// UTS gültig, die Adresse hat sich seit der Prüfung geändert
		ValidWithChanges = 5
	}
}
