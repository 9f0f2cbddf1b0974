/*
 * Wraps one ticket attachment for display and opening. It takes the attachment and a thumbnail,
 * then fixes at construction a new-or-saved flag, a shown file name, a path or name used to open
 * the file, and a size text. The open command is attached later.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Windows.Media;
	using CYLATRO.Data.Contracts.Keys;
	using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
	using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

	public class AttachmentViewModel : WawiViewModelBase
	{
		internal AttachmentViewModel(Attachment ticketAttachment, ImageSource thumbnail)
		{
			this.TicketAttachment = ticketAttachment;
			this.Thumbnail = thumbnail;
			// IsNew is set first, because the file name of a new attachment is taken from its path.
			this.IsNew = ticketAttachment.File.Key.IsNew();
			this.EntireFilePath = this.GetEntireFilePath();
			this.FileNameWithExtension = this.GetFileNameWithExtension();
			// The stored Size is inserted as it is, with no conversion before the kB suffix.
			this.FileSize = string.Format("{0} kB", ticketAttachment.File.Size);
		}

		/// <summary>
		/// Set after construction through InjectOpenAttachmentCommand, because the command's own
		/// constructor takes this view model.
		/// </summary>
		public OpenAttachmentCommand OpenAttachmentCommand { get; private set; }

		public void InjectOpenAttachmentCommand(OpenAttachmentCommand command)
		{
			this.OpenAttachmentCommand = command;
		}

		/// <summary>
		/// Builds the shown name from the last path segment for a new attachment, or from the
		/// stored name plus extension for a saved one. With two or more dots, everything before the
		/// last dot is kept as the name: report.v2.pdf gives report.v2 and pdf, rejoined as
		/// report.v2.pdf. With a single dot, a.pdf gives a and pdf.
		/// </summary>
		private string GetFileNameWithExtension()
		{
			var fileNameWithExtension = this.IsNew
											? this.TicketAttachment.File.Path.Split(Path.DirectorySeparatorChar).Last()
											: this.TicketAttachment.File.Name + this.TicketAttachment.File.Extension;

			var parts = fileNameWithExtension.Split('.');

			string filename;
			if (parts.Length > 2)
			{
				filename = fileNameWithExtension.Replace(parts.Last(), string.Empty);
				filename = filename.Substring(0, filename.Length - 1);
			}
			else
			{
				filename = fileNameWithExtension.Split('.').First();
			}

			var fileType = fileNameWithExtension.Split('.').Last();

			return $"{filename}.{fileType}";
		}

		/// <summary>
		/// A saved attachment yields its name plus extension rather than a path. Only a new one
		/// yields its Path, which OpenAttachmentCommand starts directly.
		/// </summary>
		private string GetEntireFilePath()
		{
			if (!this.TicketAttachment.File.Key.IsNew())
			{
				return this.TicketAttachment.File.Name + this.TicketAttachment.File.Extension;
			}

			return this.TicketAttachment.File.Path;
		}

		[Localizable(false)]
		public string EntireFilePath { get; }

		[Localizable(false)]
		public string FileNameWithExtension { get; }

		public ImageSource Thumbnail { get; }

		[Localizable(false)]
		public string FileSize { get; }

		internal Attachment TicketAttachment { get; }

		public bool IsNew { get; }
	}
}
