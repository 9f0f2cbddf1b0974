/*
 * Represents one entry in a ticket's history, built from either a message or a note, with display
 * values copied out of the model at construction. Apart from Content and IsCollapsed, which raise
 * change notifications, the properties are fixed after construction. Messages keep their key so
 * MatchesMessageKey can find the entry for a given message; notes have no key and never match.
 */
using System;
using System.Linq;
using System.Windows;
using CYLATRO.Wawi.Contracts.Mvcvm.ViewModel;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor.SingleTicketSelectedView.TicketDetails;
using CYLATRO.Wawi.Organizer.Ticket.Shared.FileUpload;
using CYLATRO.Data.Contracts;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Data.Contracts.TransferObjects.Organizer.Enumerations;

namespace CYLATRO.Wawi.Organizer.Ticket.NavigationFrame.Editor
{
    public sealed class TicketItemViewModel : WawiViewModelBase
    {
        private bool _isCollapsed;
        private string _content;
        private TicketItemKey _messageKey;

        /// <summary>
        /// Both constructors chain here to store the read-only attachment view model.
        /// </summary>
        private TicketItemViewModel(ReadonlyFileUploadControlViewModel readonlyFileUploadControlViewModel)
        {
            ReadonlyFileUploadControlViewModel = readonlyFileUploadControlViewModel;
        }

        internal TicketItemViewModel(Message model,
            string absender,
            string empfaenger,
            ReadonlyFileUploadControlViewModel readonlyFileUploadControlViewModel,
            TicketMessageHyperlinkClickedCommand ticketMessageHyperlinkClickedCommand)
            : this(readonlyFileUploadControlViewModel)
        {
            _messageKey = model.Key;
            Subject = model.Subject.ToString();
            // Addresses are sorted and joined with comma and space, so addresses b and a give "a,
            // b"; with no addresses the result is empty and CcVisibility collapses.
            Cc = string.Join(", ", model.Cc.Select(x => x.ResponseAddress).OrderBy(x => x));
            Bcc = string.Join(", ", model.Bcc.Select(x => x.ResponseAddress).OrderBy(x => x));
            // Only leading and trailing CR, LF and space characters are removed; tabs and inner
            // line breaks stay.
            Content = model.HtmlContent.Trim('\r', '\n', ' ');
            Creator = absender;
            // The label depends on the response channel: Email gives the first label, any other
            // type the second.
            CreatorLabel = model.ResponseChannel.Type == OutputChannelType.Email ? "Erstellt durch " : "Gesendet von ";
            SubjectVisibility = Visibility.Visible;
            // Inbound messages show when they were received, all others when they were created.
            CreationDate = model.Direction == MessageDirection.Inbound ? model.ReceiveDate : model.CreationDate;
            // The icon is Hidden, so it keeps its layout space, while the attachment area is
            // Collapsed and takes none.
            AttachmentsIconVisibility = model.Attachments.Any() ? Visibility.Visible : Visibility.Hidden;
            AttachmentsVisibility = model.Attachments.Any() ? Visibility.Visible : Visibility.Collapsed;
            MessageDirectionIconVisibility = Visibility.Visible;
            // Messages preview their subject, notes their content.
            ContentPreview = Subject;
            MessageDirection = model.Direction;
            MessageReceiver = empfaenger;
            TicketMessageHyperlinkClickedCommand = ticketMessageHyperlinkClickedCommand;
        }

        internal TicketItemViewModel(Note model,
            ReadonlyFileUploadControlViewModel readonlyFileUploadControlViewModel)
            : this(readonlyFileUploadControlViewModel)
        {
            // Notes leave Subject, Cc, Bcc, MessageReceiver and the message key null, so the
            // derived Cc and Bcc visibilities are Collapsed and MatchesMessageKey returns false.
            Content = model.Content.Trim('\r', '\n', ' ');
            Creator = model.NoteCreatorModel.Name;
            CreatorLabel = "Erstellt durch ";
            SubjectVisibility = Visibility.Collapsed;
            CreationDate = model.CreationDate;
            AttachmentsIconVisibility = model.Attachments.Any() ? Visibility.Visible : Visibility.Hidden;
            AttachmentsVisibility = model.Attachments.Any() ? Visibility.Visible : Visibility.Collapsed;
            MessageDirectionIconVisibility = Visibility.Collapsed;
            ContentPreview = Content;
            IsNote = true;
        }

        public string Content
        {
            get => _content;
            // The setter is internal so content can be replaced later; its change notification is
            // what RenderHtmlContentOnExpansionBehavior listens for.
            internal set => SetField(ref _content, value);
        }

        public ReadonlyFileUploadControlViewModel ReadonlyFileUploadControlViewModel { get; }

        public string Cc { get; }
        public Visibility CcVisibility => !string.IsNullOrEmpty(Cc) ? Visibility.Visible : Visibility.Collapsed;
        public string Bcc { get; }
        public Visibility BccVisibility => !string.IsNullOrEmpty(Bcc) ? Visibility.Visible : Visibility.Collapsed;
        public string Subject { get; }
        public Visibility SubjectVisibility { get; }
        /// <summary>
        /// Both strings are formatted from CreationDate with the current culture's short formats.
        /// </summary>
        public string CreationDateTime => CreationDate.ToShortTimeString();
        public string CreationDateDate => CreationDate.ToShortDateString();
        public Visibility AttachmentsVisibility { get; }
        public Visibility AttachmentsIconVisibility { get; }
        public Visibility MessageDirectionIconVisibility { get; }
        public MessageDirection MessageDirection { get; }
        public string ContentPreview { get; }
        public string Creator { get; }
        public bool IsCollapsed
        {
            get => _isCollapsed;
            set => SetField(ref _isCollapsed, value);
        }
        public DateTime CreationDate { get; }
        public bool IsNote { get; }
        public string CreatorLabel { get; }
        public string MessageReceiver { get; }
        public TicketMessageHyperlinkClickedCommand TicketMessageHyperlinkClickedCommand { get; }

        internal bool MatchesMessageKey(TicketItemKey messageKey)
        {
            // A null key, as on notes, yields false instead of throwing.
            return _messageKey?.Equals(messageKey) ?? false;
        }
    }
}
