/*
 * Holds the display state of one mail message in a ticket's details. The constructor fills the
 * header (subject, recipients, CC, creator, date, direction) from the message model, while the
 * body and attachments start empty. InitializeWith later fills the HTML display and attachments,
 * and stores two HTML versions, one before and one after Vorgang recognition.
 * ShowOrHideVorgaengeInHtmlCommand switches the display between these two versions, so it needs
 * InitializeWith to have run first; before that both stored strings are null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Mvvm.Command;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;
using CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Style.Controls.Iconic;

namespace CYLATRO.Wawi.Organizer.Ticket.Ticketdetails.SingleTicketSelected.TicketDetails
{
	public sealed class NachrichtViewModel : TicketItemViewModel
	{
		/// <summary>
		/// The base gets a display model with empty content; the real HTML arrives through
		/// InitializeWith. The hyperlink command goes both into that display model and into
		/// TicketMessageHyperlinkClickedCommand.
		/// </summary>
		internal NachrichtViewModel(
			TicketdetailsNachricht ticketdetailsNachricht,
			bool                   gehoertZuBenutzererstelltemTicket,
			bool                   istInitialeNachrichtDesTickets,
			string                 absender,
			string                 ersterEmpfaenger,
			string                 ersterCc,
			List<string>           weitereEmpfaenger,
			List<string>           weitereCc,
			AttachmentsControlViewModel readonlyFileUploadControlViewModel,
			ShowEmbeddedImagesViewModel showEmbeddedImagesViewModel,
			ICommand               ticketMessageHyperlinkClickedCommand) : base(
			new MessageDisplayViewModel(string.Empty, false, false, ticketMessageHyperlinkClickedCommand),
			ticketdetailsNachricht.HatAnhaenge,
			readonlyFileUploadControlViewModel)
		{
			MessageKey = ticketdetailsNachricht.Key;
			Subject    = ticketdetailsNachricht.Betreff;
			SubjectVisibility = Visibility.Visible;
			TicketdetailsNachricht = ticketdetailsNachricht;
			FirstMessageRecipient = ersterEmpfaenger;
			// The resource label gets the count of further recipients, e.g. three extra recipients
			// put 3 into it; weitereEmpfaenger and weitereCc must not be null, as Count is read on
			// them.
			AnzahlWeitereEmpfaenger = string.Format(CultureInfo.CurrentCulture,
			                                        Resources.Ticketdetails_WeitereEmpfaenger_Label, weitereEmpfaenger.Count);
			// The tooltip lists every further recipient, one per line.
			AnzahlWeitereEmpfaengerTooltip = string.Join(Environment.NewLine, weitereEmpfaenger);
			IsMailEmpfaengerVisible       = !string.IsNullOrEmpty(ersterEmpfaenger);
			WeitereEmpfaengerVisibility = weitereEmpfaenger.Count > 0
				                              ? Visibility.Visible
				                              : Visibility.Collapsed;
			FirstCopyRecipient  = ersterCc;
			AnzahlWeitereCc           = string.Format(CultureInfo.CurrentCulture, Resources.Ticketdetails_WeitereCCs_Label, weitereCc.Count);
			AnzahlWeitereCcTooltip    = string.Join(Environment.NewLine, weitereCc);
			WeitereCcVisibility = weitereCc.Count > 0
				                      ? Visibility.Visible
				                      : Visibility.Collapsed;
			Creator = absender;
			// Only the initial message of a user-created ticket gets the user label; a reply in
			// that same ticket, or any message of a mail-created ticket, gets the mail label.
			CreatorLabel          = gehoertZuBenutzererstelltemTicket && istInitialeNachrichtDesTickets
				                        ? Resources.Ticketdetails_Nachricht_ErstelltVonBenutzer_Anzeigetext
				                        : Resources.Ticketdetails_Nachricht_ErstelltDurchMail_Anzeigetext;
			CreationDate               = FindCreationDateFrom(ticketdetailsNachricht, gehoertZuBenutzererstelltemTicket);
			MessageDirectionIconVisibility = Visibility.Visible;
			MessageDirection               = ticketdetailsNachricht.Richtung;
			// The preview shows the subject, as the body is not loaded at this point.
			ContentPreview                 = Subject;
			TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;
			HasVorgaenge                         = ticketdetailsNachricht.HatVorgaengeZugeordnet;
			ShowOrHideVorgaengeInHtmlCommand = new DelegateCommand(ToggleVorgaengeLinksInHtml);
			ShowEmbeddedImagesViewModel = showEmbeddedImagesViewModel;
		}

		public string AnzahlWeitereEmpfaenger { get; }
		public string AnzahlWeitereEmpfaengerTooltip { get; }
		public string AnzahlWeitereCc { get; }
		public string AnzahlWeitereCcTooltip { get; }
		public string Subject { get; set; }
		public Visibility SubjectVisibility { get; set; }
		public Visibility MessageDirectionIconVisibility { get; set; }
		public MessageDirection MessageDirection { get; set; }
		internal TicketdetailsNachricht TicketdetailsNachricht { get; }
		public string FirstMessageRecipient { get; }
		public string FirstCopyRecipient { get; }
		public ICommand TicketMessageHyperlinkClickedCommand { get; set; }
		
		/// <summary>
		/// Starts true because InitializeWith first shows the HTML after Vorgang recognition, so
		/// the first toggle hides the links.
		/// </summary>
		private bool _vorgaengeAnzeigen = true;

		private string _htmlContentNachVorgangserkennung;
		/// <summary>
		/// HTML before Vorgang recognition, shown while the links are hidden.
		/// </summary>
		private string _originalHtmlContent;

		public string Bcc { get; }

		private Visibility _embeddedImagesOptionsVisibility;
		public ShowEmbeddedImagesViewModel ShowEmbeddedImagesViewModel { get; }

		public bool IsMailEmpfaengerVisible { get; }

		public bool HasVorgaenge { get; }

		public ICommand ShowOrHideVorgaengeInHtmlCommand { get; }

		public TicketItemKey     MessageKey                          { get; }
		public Visibility WeitereCcVisibility           { get; }
		public Visibility WeitereEmpfaengerVisibility       { get; }

		/// <summary>
		/// Derived on each read: a null or empty first CC gives Collapsed.
		/// </summary>
		public Visibility CcVisibility =>
			string.IsNullOrEmpty(FirstCopyRecipient)
				? Visibility.Collapsed
				: Visibility.Visible;

		public Visibility EmbeddedImagesOptionsVisibility
		{
			get => _embeddedImagesOptionsVisibility;
			set => SetField(ref _embeddedImagesOptionsVisibility, value);
		}
		
		private FontIcons _showOrHideVorgaengeIcon;

		public FontIcons ShowOrHideVorgaengeIcon
		{
			get => _showOrHideVorgaengeIcon;
			set => SetField(ref _showOrHideVorgaengeIcon, value);
		}

		/// <summary>
		/// The initial-message flag is read from the model here, while the user-created flag comes
		/// from the caller. Trace: initial message of a user-created ticket gives Erstelldatum;
		/// Incoming gives Empfangsdatum; Outgoing with a Sendedatum gives that date. An outgoing
		/// message without a Sendedatum, or any other direction, gives DateTime.MinValue.
		/// </summary>
		private DateTime FindCreationDateFrom(TicketdetailsNachricht model, bool gehoertZuBenutzererstelltemTicket)
		{
			if (model.IstInitialeNachrichtDesTickets & gehoertZuBenutzererstelltemTicket)
			{
				return model.Erstelldatum;
			}

			switch (model.Richtung)
			{
				case MessageDirection.Incoming:
					return model.Empfangsdatum;
				case MessageDirection.Outgoing when model.Sendedatum != null:
					return model.Sendedatum.Value;
				default:
					return DateTime.MinValue;
			}
		}

		public void InitializeWith(TicketdetailsNachrichtMitInhalt contents)
		{
			// The display starts with the post-recognition HTML, matching _vorgaengeAnzeigen being
			// true.
			MessageDisplayViewModel.InitializeWith(contents.HtmlContentNachVorgangserkennung,
			                                       contents
				                                       .IstVonVertrauenswuerdigemAbsender,
			                                       contents.BilderAnzeigen);
			
			_htmlContentNachVorgangserkennung = contents.HtmlContentNachVorgangserkennung;
			_originalHtmlContent = contents.HtmlContentsVorVorgangserkennung;
			
			AttachmentsViewModel.AddAttachments(contents.Anhaenge.Select(attachment =>
			{
				var file = attachment.File;
				// ShareAccepted sets the first flag and WasDeleted the second; any other status
				// leaves both false.
				var istAnhangBeitritt = attachment.FreigabeStatus == Core.Contracts.AnhangWhitelist.FreigabeStatus.ShareAccepted;
				var istAnhangVerbot = attachment.FreigabeStatus == Core.Contracts.AnhangWhitelist.FreigabeStatus.WasDeleted;
				return new AttachmentViewModel(file.Key, attachment.AttachmentKey, file.Name, file.Extension, attachment.IstFreigegeben, file.Hash, false, istAnhangBeitritt, istAnhangVerbot);
			}).ToList());
			
			// Visible only when all three hold: an untrusted sender, images not yet shown, and
			// remote images in the HTML. A trusted sender, for instance, always yields Collapsed.
			EmbeddedImagesOptionsVisibility =
				!contents.IstVonVertrauenswuerdigemAbsender &
				!contents.BilderAnzeigen &
				contents.HatRemoteBilderInHtml
					? Visibility.Visible
					: Visibility.Collapsed;
		}

		/// <summary>
		/// The flag is flipped after the swap, so each call alternates between hiding and showing,
		/// and the icon follows the state shown.
		/// </summary>
		private void ToggleVorgaengeLinksInHtml()
		{
			if (_vorgaengeAnzeigen)
			{
				VorgaengeAusblenden();
			}
			else
			{
				VorgaengeAnzeigen();
			}

			_vorgaengeAnzeigen = !_vorgaengeAnzeigen;
		}

		private void VorgaengeAnzeigen()
		{
			MessageDisplayViewModel.ChangeDocumentData(_htmlContentNachVorgangserkennung);

			ShowOrHideVorgaengeIcon = FontIcons.VS2012ShowLinkedItems;
		}

		private void VorgaengeAusblenden()
		{
			MessageDisplayViewModel.ChangeDocumentData(_originalHtmlContent);

			ShowOrHideVorgaengeIcon = FontIcons.VS2012HideLinkedItems;
		}

		/// <summary>
		/// A message without a key never matches.
		/// </summary>
		internal bool MatchesMessageKey(TicketItemKey messageKey)
		{
			return MessageKey?.Equals(messageKey) ?? false;
		}
	}
}
