/*
 * Lets the user save a CSV of mails that could not be stored. Execute asks for a target file,
 * starting on the desktop, and CreateCsvAt writes a localized header line followed by one row per
 * failed message. If the dialog is cancelled, nothing is written.
 */
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using System.Linq;
using System.Windows.Forms;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.TicketList.TicketListStatusView
{
    internal class ExportNotCreatedMailsCommand : CommandBase
    {
        private readonly CreatedAndUpdatedTickets _tickets;

        public ExportNotCreatedMailsCommand(CreatedAndUpdatedTickets tickets)
        {
            _tickets = tickets;
        }

        public override void Execute(object parameter)
        {
            var saveFileDialog = new SaveFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                CheckPathExists = false,
                DefaultExt = "*.csv",
                AddExtension = true,
                ValidateNames = true,
                Filter = "csv|*.csv"
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                CreateCsvAt(saveFileDialog.FileName);
            }
        }

        private void CreateCsvAt(string fileName)
        {
            var line = Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Exportieren_Spaltenueberschriften;
            line += Environment.NewLine;
            // Each ticket that failed to persist contributes its one message, and Single throws if
            // such a ticket holds zero or several messages. Each row holds the subject, the
            // receive date in the current culture's full date and time pattern, and the sender,
            // each followed by a semicolon.
            line += string.Join(Environment.NewLine,
                _tickets.NotPersistedTickets.Select(x => x.Ticket.Messages.Single())
                .Concat(_tickets.NotPersistedMessages.Select(x => x.Message))
                .Select(message => $"{message.SubjectText};{message.ReceiveDate:F};{message.Absender};" ));

            // Overwrites any existing file at that path.
            System.IO.File.WriteAllText(fileName, line);
        }
    }
}
