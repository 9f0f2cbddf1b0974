/*
 * Code-behind for the group tree view, together with a remove command and a converter used by the
 * tree. RemoveGruppeCommand leaves both the enabling check and the removal to
 * GruppeTreeController, and the converter shows an unread count only when it is positive.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using CYLATRO.Wawi.Contracts.Mvcvm.View;
    using CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.GruppenTree.EditGruppeDialog;
    using CYLATRO.Wawi.Organizer.Ticket.Shared.ViewModels;

    /// <summary>
    ///     Interaction logic for GruppeTreeView.xaml
    /// </summary>
    public partial class GruppeTreeView : UserControl, IViewFor<GruppenTreeViewModel>
    {
        public GruppeTreeView()
        {
            InitializeComponent();
        }
    }

    public class RemoveGruppeCommand : Mvvm.Command.CommandBase
    {
        private readonly GruppeTreeController _controller;

        internal RemoveGruppeCommand(GruppeTreeController controller)
        {
            _controller = controller;
        }

        /// <summary>
        /// The parameter is ignored; the tree controller decides from its own current selection.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return _controller.CanRemoveSelectedGruppen();
        }

        public override void Execute(object parameter)
        {
            _controller.RemoveSelectedGruppen();
        }
    }

    public class UnreadCountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Null casts to a null int?, and null > 0 is false, so null, 0 and negative counts
            // give Collapsed, while 1 or more gives Visible.
            return (int?)value > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The converter works one way only; converting back throws NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
