/*
 * Presents one mail message of a ticket in the details view. The constructor fills the header from
 * the TicketdetailsNachricht summary and starts the message display with empty text.
 * InitializeWith, called later with a TicketdetailsNachrichtMitInhalt, supplies the HTML body, the
 * attachments and the remote-image option. It keeps the HTML both before and after
 * Vorgangserkennung, and ShowOrHideVorgaengeInHtmlCommand swaps the displayed document between the
 * two. MatchesMessageKey lets callers find this item by its key.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Properties;
using CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails.ShowEmbeddedImages;
using CYLATRO.Wawi.Style.Controls.Common;
using CYLATRO.Wawi.Style.Controls.Iconic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Ticketdetails.SingleTicketSelectedView.TicketDetails
{
    public sealed class NachrichtViewModel : TicketItemViewModel
    {
        private Visibility _embeddedImagesOptionsVisibility;
        /// <summary>
        /// Starts true because InitializeWith displays the post-recognition HTML, so the first
        /// toggle switches to the original HTML.
        /// </summary>
        private bool _vorgaengeAnzeigen = true;
        /// <summary>
        /// Both HTML versions stay null until InitializeWith stores them; toggling before that
        /// would pass null to ChangeDocumentData.
        /// </summary>
        private string _htmlContentNachVorgangserkennung;
        private string _originalHtmlContent;
        private FontIcons _showOrHideVorgaengeIcon;

        /// <summary>
        /// The display starts with empty text; the body arrives later through InitializeWith.
        /// </summary>
        internal NachrichtViewModel(TicketdetailsNachricht model,
            bool gehoertZuBenutzererstelltemTicket, bool istInitialeNachrichtDesTickets,
            string absender, string ersterEmpfaenger, string ersterCc,
            List<string> weitereEmpfaenger, List<string> weitereCc,
            AttachmentsControlViewModel readonlyFileUploadControlViewModel, ShowEmbeddedImagesViewModel showEmbeddedImagesViewModel,
            TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand)
            : base(new MessageDisplayViewModel(string.Empty, false, false, ticketMessageHyperlinkClickedCommand), model.HatAnhaenge, readonlyFileUploadControlViewModel)
        {
            MessageKey = model.Key;
            Subject = model.Betreff;
            SubjectVisibility = Visibility.Visible;

            FirstMessageRecipient = ersterEmpfaenger;
            // Example: with two further recipients the label is formatted with 2 and the tooltip
            // lists both, one per line. With none, the count is 0 and WeitereEmpfaengerVisibility
            // collapses the label.
            AnzahlWeitereEmpfaenger = string.Format(Resources.Ticketdetails_WeitereEmpfaenger_Label, weitereEmpfaenger.Count);
            AnzahlWeitereEmpfaengerTooltip = string.Join(Environment.NewLine, weitereEmpfaenger);
            // Hides the recipient line when the first recipient is null or empty; CcVisibility
            // applies the same test to the first Cc.
            IsMailEmpfaengerVisible = !string.IsNullOrEmpty(ersterEmpfaenger);
            WeitereEmpfaengerVisibility = weitereEmpfaenger.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

            FirstCopyRecipient = ersterCc;
            AnzahlWeitereCc = string.Format(Resources.Ticketdetails_WeitereCCs_Label, weitereCc.Count);
            AnzahlWeitereCcTooltip = string.Join(Environment.NewLine, weitereCc);
            WeitereCcVisibility = weitereCc.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

            Creator = absender;
            // Only the initial message of a user-created ticket gets the user label; every other
            // message gets the mail label.
            CreatorLabel = gehoertZuBenutzererstelltemTicket && istInitialeNachrichtDesTickets
                ? Resources.Ticketdetails_Nachricht_ErstelltVonBenutzer_Anzeigetext
                : Resources.Ticketdetails_Nachricht_ErstelltDurchMail_Anzeigetext;
            CreationDate = FindCreationDateFrom(model, gehoertZuBenutzererstelltemTicket);

            MessageDirectionIconVisibility = Visibility.Visible;
            MessageDirection = model.Richtung;
            // The preview is the subject, because the body text is still empty at this point.
            ContentPreview = Subject;

            TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;

            HasVorgaenge = model.HatVorgaengeZugeordnet;
            ShowOrHideVorgaengeInHtmlCommand = new DelegateCommand(ToggleVorgaengeLinksInHtml);

            ShowEmbeddedImagesViewModel = showEmbeddedImagesViewModel;
        }

        /// <summary>
        /// Picks the header date: the creation date for the initial message of a user-created
        /// ticket, otherwise the received date for incoming mail and the sent date for outgoing
        /// mail. An outgoing mail without Sendedatum, or any other direction, yields
        /// DateTime.MinValue.
        /// </summary>
        private DateTime FindCreationDateFrom(TicketdetailsNachricht model, bool gehoertZuBenutzererstelltemTicket)
        {
            if (model.IstInitialeNachrichtDesTickets && gehoertZuBenutzererstelltemTicket)
            {
                return model.Erstelldatum;
            }
            switch (model.Richtung)
            {
                case MessageDirection.Eingang:
                    return model.Empfangsdatum;
                case MessageDirection.Ausgang:
                    {
                        if (!model.Sendedatum.HasValue)
                        {
                            return DateTime.MinValue;
                        }
                        return model.Sendedatum.Value;
                    }
                default:
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Hands the post-recognition HTML and the two flags to the display, keeps both HTML
        /// versions for the toggle, and adds the attachments.
        /// </summary>
        public void InitializeWith(TicketdetailsNachrichtMitInhalt contents)
        {
            MessageDisplayViewModel.InitializeWith(contents.HtmlContentNachVorgangserkennung, contents.IstVonVertrauenswuerdigemAbsender, contents.BilderAnzeigen);

            _htmlContentNachVorgangserkennung = contents.HtmlContentNachVorgangserkennung;
            _originalHtmlContent = contents.HtmlContentsVorVorgangserkennung;

            // Maps each attachment's FreigabeStatus to flags: Geblockt sets isBlocked and
            // FreigabeAnfrage sets isPending. Any other status leaves both false, and no
            // attachment is a preview.
            AttachmentsViewModel.AddAttachments(contents.Anhaenge.Select(attachment =>
            {
                var model = attachment.File;
                var att_blocked = attachment.FreigabeStatus == FreigabeStatus.Geblockt;
                var att_pending = attachment.FreigabeStatus == FreigabeStatus.FreigabeAnfrage;
                return new AttachmentViewModel(model.Key, attachment.AttachmentKey, model.Name, model.Extension, attachment.IstFreigegeben, model.Hash, isPreview: false, isBlocked: att_blocked, isPending: att_pending);
            }).ToList());
            // The image option appears only when all three hold: the sender is not trusted, images
            // are not already enabled, and the HTML has remote images. A trusted sender therefore
            // never sees it.
            EmbeddedImagesOptionsVisibility = !contents.IstVonVertrauenswuerdigemAbsender && !contents.BilderAnzeigen && contents.HatRemoteBilderInHtml
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        /// <summary>
        /// The flag records whether the recognized HTML is shown and is flipped after switching.
        /// From the start, the first call shows the original HTML with the ShowFromMenu icon, and
        /// the second shows the recognized HTML with HideFromMenu.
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
            ShowOrHideVorgaengeIcon = FontIcons.HideFromMenu;
        }

        private void VorgaengeAusblenden()
        {
            MessageDisplayViewModel.ChangeDocumentData(_originalHtmlContent);
            ShowOrHideVorgaengeIcon = FontIcons.ShowFromMenu;
        }

        internal bool MatchesMessageKey(TicketItemKey messageKey)
        {
            // A null MessageKey gives false instead of throwing.
            return MessageKey?.Equals(messageKey) ?? false;
        }

        public string AnzahlWeitereEmpfaenger { get; }

        public string AnzahlWeitereEmpfaengerTooltip { get; }

        public string AnzahlWeitereCc { get; }

        public string AnzahlWeitereCcTooltip { get; }

        public string Subject { get; set; }

        public Visibility SubjectVisibility { get; set; }

        public Visibility MessageDirectionIconVisibility { get; set; }

        public MessageDirection MessageDirection { get; set; }

        public string FirstMessageRecipient { get; }

        public string FirstCopyRecipient { get; }

        public TicketMessageHyperlinkClickedCommand TicketMessageHyperlinkClickedCommand { get; set; }

        public Visibility CcVisibility => !string.IsNullOrEmpty(FirstCopyRecipient) ? Visibility.Visible : Visibility.Collapsed;

        public string Bcc { get; }

        public ShowEmbeddedImagesViewModel ShowEmbeddedImagesViewModel { get; }

        /// <summary>
        /// This property and ShowOrHideVorgaengeIcon are the only ones here written through
        /// SetField.
        /// </summary>
        public Visibility EmbeddedImagesOptionsVisibility
        {
            get => _embeddedImagesOptionsVisibility;
            set => SetField(ref _embeddedImagesOptionsVisibility, value);
        }

        public bool IsMailEmpfaengerVisible { get; }

        public bool HasVorgaenge { get; }

        public ICommand ShowOrHideVorgaengeInHtmlCommand { get; }

        public FontIcons ShowOrHideVorgaengeIcon
        {
            get => _showOrHideVorgaengeIcon;
            set => SetField(ref _showOrHideVorgaengeIcon, value);
        }

        public TicketItemKey MessageKey { get; }

        public Visibility WeitereCcVisibility { get; }

        public Visibility WeitereEmpfaengerVisibility { get; }
    }
}
