/*
 * Wraps a list-view layout DTO for change tracking. It exposes the DTO's layout value, the owner's
 * user key and the layout key, and writes layout changes back to the DTO.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Identity.Abstractions;
using CYLATRO.Shared.ChangeTracking;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class TrackableListViewLayout : ChangeTrackableBase
	{
		public TrackableListViewLayout(ListViewLayoutDto layoutSource)
		{
			_layoutSource = layoutSource;
		}

		public GridLayout? LayoutValue
		{
			get => _layoutSource.LayoutValue;
			set
			{
				GridLayout? layout = _layoutSource.LayoutValue;
				// SetField runs on a local copy so the change-tracking base sees both the old and
				// new values. The DTO is written only when SetField reports a difference.
				if (SetField(ref layout, value))
				{
					_layoutSource.LayoutValue = layout;
				}
			}
		}

		internal BenutzerKey OwnerBenutzerKey => _layoutSource.BenutzerKey;
		internal ListViewLayoutDto ListLayoutSource => _layoutSource;

		public ListViewLayoutKey ListViewLayoutKey => _layoutSource.ListViewLayoutKey;
		private readonly ListViewLayoutDto _layoutSource;
	}
}
