namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswers
{
    /// <summary>A text block a user keeps to insert into answers (Ticketsystem.tVordefinierteAntwort).</summary>
    public sealed class PredefinedAnswerModel
    {
        public PredefinedAnswerModel(int key, string name, string htmlContent)
        {
            Key = key;
            Name = name;
            HtmlContent = htmlContent;
        }

        /// <summary>kVordefinierteAntwort; 0 for an answer not yet stored.</summary>
        public int Key { get; }

        public string Name { get; }

        public string HtmlContent { get; }
    }
}
