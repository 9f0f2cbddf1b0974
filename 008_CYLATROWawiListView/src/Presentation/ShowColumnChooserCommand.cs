/*
 * Opens the column editor when the target has a list-view layout key. Otherwise it shows the
 * SpaltenEditor_LayoutKannNichtAngepasstWerden message through the message window service. It is
 * enabled only when the base check passes and the target reports it can open the editor.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.ListView.Contracts.ColumnEditor;
using CYLATRO.Wawi.ListView.Properties;
using CYLATRO.Wawi.Contracts.Windows;

namespace CYLATRO.Wawi.ListView.Presentation
{
	internal sealed class ShowColumnChooserCommand : CommandBase
	{
		public ShowColumnChooserCommand(ICanCallColumnEditor canCallColumnEditor,
										IMessageWindowService messageWindowService) : base(null)
		{
			_canCallColumnEditor = canCallColumnEditor;
			_messageWindowService = messageWindowService;
		}

		public override bool CanExecute(object param)
		{
			return base.CanExecute(param) && _canCallColumnEditor.CanOpenColumnEditor();
		}

		public override void Execute(object param)
		{
			// CanExecute does not check HasListViewLayoutKey, so an enabled command can still end
			// in the message instead of the editor.
			if (_canCallColumnEditor.HasListViewLayoutKey)
			{
				_canCallColumnEditor.ShowColumnEditor();
			}
			else
			{
				_messageWindowService.ShowMessage(ListViewResources.SpaltenEditor_LayoutKannNichtAngepasstWerden, false);
			}
		}

		private readonly ICanCallColumnEditor _canCallColumnEditor;
		private readonly IMessageWindowService _messageWindowService;
	}
}
