using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using CYLATRO.Mvvm.DataSource;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Postfaecher;

namespace CYLATRO.Wawi.Organizer.Ticket.PostfachVerwaltung.PostfachEdit
{
	/// <summary>
	/// Converter der entscheidet, ob eine E-Mail (POP3) nach dem Abruf gelöscht oder auf dem Server
	/// gelassen wird
	/// </summary>
	public class LoeschModusViewModelToPop3BoolConverter : IValueConverter
	{
        public ObservableDataSource<LoeschModusViewModel> LoeschModusItems { get; set; }

        /// <summary>
        /// Maps a LoeschModusViewModel to true only for EndgueltigLoeschen; a null value yields
        /// false, any other type throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			//LoeschModus , was bei POP3 eigentlich ein bool ist ( delete or keep )
			//wird in einen Wert gewandelt, der in einer ComboBox gebunden werden kann
			if (value == null) return false;
			var modus = value as LoeschModusViewModel;
			if (modus == null) throw new ArgumentException(@"Wird nicht unterstützt", nameof(value));
			return modus.Modus == LoeschModus.EndgueltigLoeschen;
		}

		/// <summary>
		/// Maps the bool back: false selects NichtLoeschen, true selects EndgueltigLoeschen; null
		/// passes through as null.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			//Wert aus der ComboBox wird in einen LoeschModus gewandelt 
			if (value == null) return null;
			if (!(value is bool)) throw new ArgumentException(@"Wird nicht unterstützt", nameof(value));
			var boolOptionChosen = (bool) value;

			// Single throws unless LoeschModusItems is set and holds exactly one item for the
			// chosen mode.
			return !boolOptionChosen
				? this.LoeschModusItems.Single(x => x.Modus == LoeschModus.NichtLoeschen)
				: this.LoeschModusItems.Single(x => x.Modus == LoeschModus.EndgueltigLoeschen);
		}
	}
}
