/*
 * Wraps a user-selection transfer object as a read-only row for the list-view editor. It exposes
 * the user name, the user key, and a flag for the global-user key, each tagged with column
 * settings. ChangeCurrentUserSettingsCommand takes these rows and passes the key on.
 */
using CYLATRO.Data.Contracts.TransferObjects;
using CYLATRO.Data.Contracts.TransferObjects.Authorization;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Mvvm.ViewModels;
using CYLATRO.Wawi.ListView.Contracts.Annotations;

namespace CYLATRO.Wawi.ListView.Presentation.ListViewEditor
{
	internal sealed class BenutzerSelectionViewModel(BenutzerSelectionDto benutzerSelectionDto) : DeprecatedViewModelBase
	{
		[ListViewColumnSettings(true, true, 9999)]
		public string Name => _benutzerSelectionDto.BenutzerName;

		/// <summary>
		/// Recomputed from the wrapped DTO on each read; true only when this row's key equals
		/// BenutzerKey.GlobalUserBenutzerKey.
		/// </summary>
		[ListViewColumnSettings(false, false, 9999)]
		public bool IsGlobal => BenutzerKey == BenutzerKey.GlobalUserBenutzerKey;

		[ListViewColumnSettings(false, false, 9999)]
		public BenutzerKey BenutzerKey => _benutzerSelectionDto.BenutzerKey;

		private readonly BenutzerSelectionDto _benutzerSelectionDto = benutzerSelectionDto;
	}
}
