using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.Adressen;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;
using CYLATRO.Data.DataGateway.Contracts.Firma;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Contracts.Account;
using CYLATRO.Wawi.Contracts.Kunde;
using CYLATRO.Wawi.Contracts.Kunde.VatCheck;
using CYLATRO.Wawi.Contracts.Windows;
using CYLATRO.Wawi.Contracts.Windows.Dialog;
using CYLATRO.Wawi.Contracts.Windows.MessageBox;
using CYLATRO.Wawi.Editors.Adressen.UstId.Controller;
using CYLATRO.Wawi.Editors.Adressen.UstId.DialogResult;
using CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel;
using CYLATRO.Wawi.Editors.Properties;

namespace CYLATRO.Wawi.Editors.Adressen.UstId
{
	public class UstIdValidationDialogService : IUstIdValidationDialogService
	{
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

		public bool CheckUstidDeutschlandZuAusland(LandDto landDtoFirma, string ustId)
		{
			// True only for a German company whose customer VAT number lacks the DE prefix; casing
			// is ignored, and a null Iso or ustId throws.
			return landDtoFirma.Iso.ToUpper().Equals(IsoGermany) && !ustId.ToUpper().StartsWith(IsoGermany);
		}

		private string GetUstIdForCurrentUser()
		{
			FirmaKey key = _userAccountService.CurrentUser.PrimaryBenutzerFirmaKey;
			// Asks for the company's German VAT number only; surrounding whitespace is trimmed so
			// a blank entry counts as missing.
			var result = _firmaDataGateway.GetUstidByKey(key, IsoGermany)?.Trim();
			// The user is told why the check cannot run; the caller still receives the empty or
			// null value.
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

		public VatStatus Validate(KundeKey kundeKey, IAdressfelder adresse, string title)
		{
			var eigeneFirmaUstid = GetUstIdForCurrentUser();
			// Without an own VAT number the check is skipped and no dialog is shown.
			if(string.IsNullOrEmpty(eigeneFirmaUstid))
			{
				return VatStatus.NonApplicable;
			}
			// The controller is disposed after the dialog closes, so its status and message must
			// be read inside this block.
			using(var controller = _resolver.GetInstance<IUstIdPruefungDialogController>())
			{
				controller.InitAdresse(UstidPruefungDataViewModelMapper.MapToUstidPruefungDataViewModel(eigeneFirmaUstid, adresse));
				_dialogService.ShowDialog(controller, controller.DefaultWindowSettings.WithTitle(title));
				// Error is recorded in the history and reported as Invalid just like a failed
				// check; NotChecked falls through to NonApplicable without a history entry.
				switch (controller.GetStatus())
				{
					case UstidPruefungStatus.Valid:
						_historieWriterService.UstIdPruefungErgebnis(kundeKey, controller.GetResultMessage());
						return VatStatus.Valid;
					case UstidPruefungStatus.Error:
					case UstidPruefungStatus.Invalid:
						_historieWriterService.UstIdPruefungErgebnis(kundeKey, controller.GetResultMessage());
						return VatStatus.Invalid;
				}
				return VatStatus.NonApplicable;
			}
		}
	}
}
