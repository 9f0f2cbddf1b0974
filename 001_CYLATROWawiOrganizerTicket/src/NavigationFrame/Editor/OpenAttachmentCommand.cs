/*
 * Opens a ticket attachment by starting its file. A new attachment is started straight from its
 * path. A saved one is fetched as bytes through the ticket service, written under the temp folder
 * and started there, and a handler on the started process's Exited event deletes that copy.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using CYLATRO.Mvvm.Command;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

	public class OpenAttachmentCommand : CommandBase
	{
		private readonly AttachmentViewModel _attachmentModel;
		private readonly ITicketService _ticketService;

		internal OpenAttachmentCommand(ITicketService ticketService, AttachmentViewModel attachmentModel)
			: base(default(bool?))
		{
			this._ticketService = ticketService;
			this._attachmentModel = attachmentModel;
		}

		public override void Execute(object parameter)
		{
			// wenn Anhang ein neuer ist
			if (this._attachmentModel.IsNew)
			{
				Process.Start(this._attachmentModel.EntireFilePath);
				return;
			}

			var tempPath = Path.GetFullPath(Path.GetTempPath());
			// GetFileName keeps only the last segment, so any directory part in the shown name is
			// dropped.
			var destinationFileName = Path.GetFileName(this._attachmentModel.FileNameWithExtension);

			byte[] bytesOfAttachment = this._ticketService.GetFileContents(this._attachmentModel.TicketAttachment.File.Key);
			// When the service returns null, nothing is written or started.
			if (bytesOfAttachment != null)
			{
				var destinationFilePath = Path.GetFullPath(Path.Combine(tempPath, destinationFileName));
				// Nothing is written unless the name is non-empty and the combined full path lies
				// inside the temp folder and is longer than the temp folder's own path.
				if (string.IsNullOrEmpty(destinationFileName)
					|| !destinationFilePath.StartsWith(tempPath, StringComparison.OrdinalIgnoreCase)
					|| destinationFilePath.Length <= tempPath.Length)
				{
					return;
				}

				File.WriteAllBytes(destinationFilePath, bytesOfAttachment);

				// Process.Start can return null when no new process is started; then no delete
				// handler is attached.
				var process = Process.Start(destinationFilePath);
				if (process != null)
				{
					process.Exited += (sender, args) =>
									  {
										  File.Delete(destinationFilePath);
									  };
				}
			}
		}
	}
}
