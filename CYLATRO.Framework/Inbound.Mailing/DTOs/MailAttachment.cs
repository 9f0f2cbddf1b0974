/*
 * Holds one MIME part of a received mail: its file name, its decoded bytes, its content id, and
 * whether it is embedded rather than attached.
 */
namespace CYLATRO.Inbound.Mailing.DTOs
{
    /// <summary>An attachment or embedded part of a received mail.</summary>
    public sealed class MailAttachment
    {
        public MailAttachment(string fileName, byte[] content, string contentId, bool isInline)
        {
            FileName = fileName;
            Content = content;
            ContentId = contentId;
            IsInline = isInline;
        }

        public string FileName { get; }

        public byte[] Content { get; }

        public string ContentId { get; }

        /// <summary>
        /// True for parts that were taken only because they carry a content id.
        /// </summary>
        public bool IsInline { get; }
    }
}
