/*
 * Runs a VAT id confirmation for a customer address through a modal dialog and records the
 * outcome. The view-model overload of Validate first requires the own company to be in Germany and
 * the customer id not to start with DE. It then calls the dialog overload, which fetches the own
 * company's German VAT id, shows the dialog and maps the dialog status to VatStatus. Valid and
 * Invalid results are written to the customer's history, and every other outcome yields
 * NonApplicable.
 */
using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Editors.Core.Contracts.TransferObjects;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Wawi.Editors.Contracts.Repository;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.VatCheck;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Editors.Adressen.UstId.Controller;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Editors.Properties;
using CYLATRO.Keys;

namespace CYLATRO.Wawi.Editors.Adressen.UstId
{
	public class UstIdValidationDialogService : IUstIdValidationDialogService
	{
		/// <summary>
		/// Serves as the country code, as the id prefix and as the gateway argument that selects
		/// the German id.
		/// </summary>
		private const string IsoGermany = "DE";
		private readonly IDialogWindowService _dialogService;
		private readonly IUserAccountService _userAccountService;
		private readonly IFirmaDataGateway _firmaDataGateway;
		private readonly IMessageWindowService _messageWindowService;
		private readonly IInstanceResolver _resolver;
		private readonly IHistorieWriterService _historieWriterService;

		public UstIdValidationDialogService(IDialogWindowService dialogService, IUserAccountService userAccountService, IInstanceResolver resolver, IFirmaDataGateway firmaDataGateway, IMessageWindowService messageWindowService, IHistorieWriterService historieWriterService)
		{
			_dialogService = dialogService;
			_userAccountService = userAccountService;
			_resolver = resolver;
			_firmaDataGateway = firmaDataGateway;
			_messageWindowService = messageWindowService;
			_historieWriterService = historieWriterService;
		}

		/// <summary>
		/// Compares case-insensitively: company ISO "de" with id "ATU123" gives true, and with
		/// "de123" gives false. Iso and ustId must not be null, which Validate checks first.
		/// </summary>
		public bool CheckUstidDeutschlandZuAusland(LandDto landDtoFirma, string ustId)
		{
			return landDtoFirma.Iso.ToUpper().Equals(IsoGermany) && !ustId.ToUpper().StartsWith(IsoGermany);
		}

		private string GetUstIdForCurrentUser(FirmaKey firmaKey = null)
		{
			// A null or new key falls back to the current user's primary company.
			FirmaKey key = firmaKey.IsNullOrNew() ? _userAccountService.CurrentUser.PrimaryBenutzerFirmaKey : firmaKey;
			// A missing id stays null, and a blank one becomes empty after Trim. Both show the
			// info message and are returned, so the caller stops.
			var result = _firmaDataGateway.GetUstidByKey(key, IsoGermany)?.Trim();
			if(string.IsNullOrEmpty(result))
			{
				_messageWindowService.ShowMessage(
					Resources.Ustid_Abfrage_KeineUstidInfoText,
					Resources.Ustid_Abfrage_NichtAusfuehrbar,
					MessageBoxButton.OK,
					MessageBoxIcon.Information);
			}
			return result;
		}

		/// <summary>
		/// The check the address editor starts: only a German company can have a foreign VAT id
		/// confirmed; the outcome is shown in the editor's view model.
		/// </summary>
		public Task Validate(IUstidPruefungViewModel viewModel, KundeKey kundeKey, LandDto landFirma, IAdressfelder adresse, string ustId, FirmaKey firmaKey)
		{
			// The null and blank checks come first so that CheckUstidDeutschlandZuAusland never
			// sees null values. Any failed condition sets the error text and opens no dialog.
			if (landFirma?.Iso is null || string.IsNullOrWhiteSpace(ustId) || !CheckUstidDeutschlandZuAusland(landFirma, ustId))
			{
				viewModel.SetError(Resources.Ustid_Abfrage_NichtAusfuehrbar);
				return Task.CompletedTask;
			}
			// The finally block resets IsBusy even if the dialog path throws. The method runs
			// synchronously and returns an already completed task.
			viewModel.IsBusy = true;
			try
			{
				// NonApplicable matches no case, so the view model keeps its previous status.
				switch (Validate(kundeKey, adresse, Resources.Ustid_Abfrage_AmtlicheBestaetigung, firmaKey))
				{
					case VatStatus.Valid:
						viewModel.SetSuccess(DateTime.Now);
						break;
					case VatStatus.Invalid:
						viewModel.SetInvalid();
						break;
				}
			}
			finally
			{
				viewModel.IsBusy = false;
			}
			return Task.CompletedTask;
		}

		/// <summary>
		/// The title becomes the dialog window title. firmaKey selects whose VAT id is used as the
		/// requesting id.
		/// </summary>
		public VatStatus Validate(KundeKey kundeKey, IAdressfelder adresse, string title, FirmaKey firmaKey = null)
		{
			// An empty id means the message was already shown, so no dialog opens.
			var eigeneFirmaUstid = GetUstIdForCurrentUser(firmaKey);
			if(string.IsNullOrEmpty(eigeneFirmaUstid))
			{
				return VatStatus.NonApplicable;
			}
			// A new controller is resolved for each check and disposed when the using block ends,
			// on every return path.
			using(var controller = _resolver.GetInstance<IUstIdPruefungDialogController>())
			{
				controller.Initialize(UstidPruefungDataViewModelMapper.MapToUstidPruefungDataViewModel(eigeneFirmaUstid, adresse), kundeKey);
				// Status and result message are read only after ShowDialog returns.
				_dialogService.ShowDialog(controller, controller.DefaultWindowSettings.WithTitle(title));
				// A check that could not run (Error) or was not started falls through to
				// NonApplicable without a history entry.
				switch (controller.GetStatus())
				{
					case UstidPruefungStatus.Valid:
						_historieWriterService.UstIdPruefungErgebnis(kundeKey, controller.GetResultMessage());
						return VatStatus.Valid;
					case UstidPruefungStatus.Invalid:
						_historieWriterService.UstIdPruefungErgebnis(kundeKey, controller.GetResultMessage());
						return VatStatus.Invalid;
				}
				return VatStatus.NonApplicable;
			}
		}
	}
}
