using System.Windows.Input;

namespace CYLATRO.Wawi.Contracts.Ui
{
    /// <summary>
    /// A command together with the content (text or element) a menu entry or button shows for it.
    /// </summary>
    public class CommandViewModel
    {
        public CommandViewModel(object commandContent, ICommand command)
        {
            CommandContent = commandContent;
            Command = command;
        }

        public object CommandContent { get; }

        public ICommand Command { get; }
    }
}
