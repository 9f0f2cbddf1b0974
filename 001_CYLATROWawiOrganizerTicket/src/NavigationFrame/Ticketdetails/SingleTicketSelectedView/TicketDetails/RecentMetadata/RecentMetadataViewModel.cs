/*
 * Holds what the recent-order panel shows: seven display strings and three keys to the last order,
 * its customer and its delivery note, plus the commands that open them. The strings are stored
 * through the base class's SetField. The keys are plain auto properties, so setting a key does not
 * pass through SetField. All setters are internal, which lets only this assembly, for example the
 * controller, write the values. The commands are get-only and fixed once the object is
 * constructed.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.RecentMetadata
{
	public class RecentMetadataViewModel : WawiViewModelBase
	{
		private string _lieferstatusLetzterAuftrag;
		private string _auftragsnummerLetzterAuftrag;
		private string _kundennummerLetzterAuftrag;
		private string _summeLetzterAuftrag;
		private string _zahlungsartLetzterAuftrag;
		private string _versandartLetzterAuftrag;
		private string _lieferscheinnummerLetzterAuftrag;

		/// <summary>
		/// The constructor is internal and takes commands built elsewhere, because their enable
		/// checks read this object's key properties.
		/// </summary>
		internal RecentMetadataViewModel(DelegateCommand openAuftragCommand, DelegateCommand openKundeCommand, DelegateCommand openLieferscheinCommand)
		{
			OpenAuftragCommand = openAuftragCommand;
			OpenKundeCommand = openKundeCommand;
			OpenLieferscheinCommand = openLieferscheinCommand;
		}

		public string AuftragsnummerLetzterAuftrag {
			get => _auftragsnummerLetzterAuftrag;
			internal set { SetField(ref _auftragsnummerLetzterAuftrag, value); }
		}

		public string LieferstatusLetzterAuftrag {
			get => _lieferstatusLetzterAuftrag;
			internal set { SetField(ref _lieferstatusLetzterAuftrag, value); }
		}
		public string KundennummerLetzterAuftrag {
			get => _kundennummerLetzterAuftrag;
			internal set { SetField(ref _kundennummerLetzterAuftrag, value); }
		}
		public string SummeLetzterAuftrag {
			get => _summeLetzterAuftrag;
			internal set { SetField(ref _summeLetzterAuftrag, value); }
		}
		public string ZahlungsartLetzterAuftrag {
			get => _zahlungsartLetzterAuftrag;
			internal set { SetField(ref _zahlungsartLetzterAuftrag, value); }
		}
		public string VersandartLetzterAuftrag {
			get => _versandartLetzterAuftrag;
			internal set { SetField(ref _versandartLetzterAuftrag, value); }
		}
		public string LieferscheinnummerLetzterAuftrag {
			get => _lieferscheinnummerLetzterAuftrag;
			internal set { SetField(ref _lieferscheinnummerLetzterAuftrag, value); }
		}
		public DelegateCommand OpenAuftragCommand { get; }
		public DelegateCommand OpenKundeCommand { get; }
		public DelegateCommand OpenLieferscheinCommand { get; }
		/// <summary>
		/// A null key means that no data is loaded; the matching command in the controller stays
		/// disabled while its key is null.
		/// </summary>
		public KundeKey KundeKeyLetzterAuftrag { get; internal set; }
		public LieferscheinKey LieferscheinKeyLetzterAuftrag { get; internal set; }
		public CYLATRO.Data.Contracts.Keys.VerkaufAuftragKey BestellungKeyLetzterAuftrag { get; internal set; }
	}
}
