/*
 * Row view model for one trusted sender, exposing the sender text and its type as editable list
 * columns. Both setters ask the aggregate first and apply a change only when it is allowed, so
 * rejected edits leave the model and the display unchanged.
 */
using System.ComponentModel.DataAnnotations;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Properties;

namespace CYLATRO.Wawi.Organizer.Ticket.AnhangWhitelist.VertrauenswuerdigeAbsender
{
	public sealed class VertrauenswuerdigerAbsenderViewModel : WawiViewModelBase
	{
		private readonly IAnhangWhitelistAggregate _aggregate;
		private readonly IVertrauenswuerdigerAbsender _model;
		private AbsenderTypViewModel _absenderTyp;

		internal VertrauenswuerdigerAbsenderViewModel(IAnhangWhitelistAggregate aggregate,
			IVertrauenswuerdigerAbsender model,
			AbsenderTypViewModel absenderTypViewModel)
		{
			_aggregate = aggregate;
			_model = model;
			_absenderTyp = absenderTypViewModel;
		}

		[Editable(true)]
		[ListViewColumnSettings(true, true, 9999, double.NaN)]
		[Display(ResourceType = typeof(Resources), Name = "ErlaubteAnhaengeVerwaltung_Absender_Tabelle_Absender")]
		[StringLength(255)]
		public string? Absender
		{
			// The value is read straight from the model, so no separate cache is kept for it.
			get => _model.Absender;
			set
			{
				if (_aggregate.CanUpdateAbsender(_model, value))
				{
					_aggregate.UpdateAbsender(_model, value);
					RaisePropertyChanged(nameof(Absender));
				}
			}
		}

		[Editable(true)]
		[ListViewColumnSettings(true, true, 9999, double.NaN)]
		[Display(ResourceType = typeof(Resources), Name = "ErlaubteAnhaengeVerwaltung_Absender_Tabelle_Typ")]
		public AbsenderTypViewModel AbsenderTyp
		{
			// The type view model is cached here, while only its Typ is passed to the aggregate.
			get => _absenderTyp;
			set
			{
				// A null value throws here, because Typ is read before any check.
				if (_aggregate.CanUpdateAbsenderTyp(_model, value.Typ))
				{
					_aggregate.UpdateAbsenderTyp(_model, value.Typ);
					_absenderTyp = value;
					RaisePropertyChanged(nameof(AbsenderTyp));
				}
			}
		}

		internal IVertrauenswuerdigerAbsender GetModel() => _model;
	}
}
