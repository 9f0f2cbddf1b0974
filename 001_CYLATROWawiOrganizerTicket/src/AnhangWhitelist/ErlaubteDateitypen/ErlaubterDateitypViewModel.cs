/*
 * Row view model for one allowed file type, editable in the list as a column of at most five
 * characters. It caches the extension and writes each edit through to the aggregate.
 */
using System.ComponentModel.DataAnnotations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.ErlaubteDateitypen
{
	public class ErlaubterDateitypViewModel : WawiViewModelBase
	{
		private readonly IErlaubterDateityp _model;
		private readonly IAnhangWhitelistAggregate _aggregate;
		private string _fileExtension;

		public ErlaubterDateitypViewModel(IAnhangWhitelistAggregate aggregate, IErlaubterDateityp model)
		{
			_model = model;
			_aggregate = aggregate;
			_fileExtension = model.Dateityp;
		}

		[Editable(true)]
		[ListViewColumnSettings(false, true, 9999, double.NaN, IsVisible = true)]
		[Display(ResourceType = typeof(Resources), Name = "ErlaubteAnhaengeVerwaltung_Dateitypen_Tabelle_Dateityp")]
		[StringLength(5)]
		public string FileExtension
		{
			get => _fileExtension;
			set
			{
				// The aggregate is updated first, so if that call throws, the cached extension and
				// the displayed value stay as they were.
				_aggregate.UpdateDateityp(_model, value);
				_fileExtension = value;
				RaisePropertyChanged(nameof(FileExtension));
			}
		}

		public IErlaubterDateityp GetModel() => _model;
	}
}
