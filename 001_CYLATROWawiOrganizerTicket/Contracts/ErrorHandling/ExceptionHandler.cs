using cylatroErrorHandling.Extensions;

namespace cylatroErrorHandling
{
    /// <summary>The program's last stop for errors nobody else handled: logged, and shown to the user while a window is open.</summary>
    public static class ExceptionHandler
    {
        public static void HandleException(Exception exception)
        {
            ExceptionWriter.WriteSilent(exception, includeEnvironment: true);
            var application = System.Windows.Application.Current;
            application?.Dispatcher.BeginInvoke(() =>
                System.Windows.MessageBox.Show(exception.Message, application.MainWindow?.Title ?? string.Empty,
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error));
        }
    }
}
