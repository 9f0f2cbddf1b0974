/*
 * Exports the messages that could not be saved to a CSV file the user picks. Execute opens a save
 * dialog starting on the desktop. Only when the user confirms does CreateCsvAt write anything. The
 * file starts with a header row taken from resources. Each following row holds one message: first
 * the single message of every ticket that was not saved, then every message that was not saved on
 * its own.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.TicketMessage;
using CYLATRO.Mvvm.Command;

namespace CYLATRO.Wawi.Organizer.Ticket.TicketList.TicketListStatus;

internal class ExportNotCreatedMailsCommand : CommandBase
{
    private readonly CreatedAndUpdatedTickets _tickets;

    public ExportNotCreatedMailsCommand(CreatedAndUpdatedTickets tickets)
    {
        _tickets = tickets;
    }

    public override void Execute(object parameter)
    {
        System.Windows.Forms.SaveFileDialog saveFileDialog = new()
        {
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            CheckPathExists = false,
            DefaultExt = "*.csv",
            AddExtension = true,
            ValidateNames = true,
            Filter = "csv|*.csv"
        };
        // Cancelling or closing the dialog writes no file.
        if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            CreateCsvAt(saveFileDialog.FileName);
        }
    }

    private void CreateCsvAt(string fileName)
    {
        string toWrite = Resources.TicketListe_MailSync_FehlerBeimPersistieren_MessageBox_Exportieren_Spaltenueberschriften;
        toWrite += Environment.NewLine;

        // Single throws if an unsaved ticket holds zero messages or more than one, and then no
        // file is written.
        var messageExportData = _tickets.NotPersistedTickets.Select(x => x.Ticket.Messages.Single())
            .Concat(_tickets.NotPersistedMessages.Select(x => (ITicketMessage)x.Message));

        // Rows are joined without a trailing newline, so with no messages the file holds only the
        // header and one line break.
        toWrite += string.Join(Environment.NewLine, messageExportData.Select(SelectMessageString));
        // WriteAllText replaces any existing file at that path.
        File.WriteAllText(fileName, toWrite);
    }

    /// <summary>
    /// Fields are separated by semicolons and end with one. "F" gives the current culture's full
    /// date and long time pattern.
    /// </summary>
    private static string SelectMessageString(ITicketMessage message) =>
        $"{message.SubjectText};{message.ReceiveDate.ToString("F", CultureInfo.CurrentCulture)};{message.Absender};";
}
