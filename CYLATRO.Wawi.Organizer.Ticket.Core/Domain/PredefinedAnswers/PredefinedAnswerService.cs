/*
 * Lists, stores and deletes one user's predefined answers, with every statement bound to that
 * user's key. GetAll returns them sorted by name. Save decides by the model's key: a positive key
 * updates the stored row and returns the same model. Any other key inserts a row and returns a new
 * model holding the identity the insert produced, because the model is read-only.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.PredefinedAnswers
{
    /// <summary>The users' predefined answers (Ticketsystem.tVordefinierteAntwort), each user's own.</summary>
    public static class PredefinedAnswerService
    {
        internal const string SelectSql = @"SELECT kVordefinierteAntwort, cName, cInhaltHtml FROM Ticketsystem.tVordefinierteAntwort
WHERE kBenutzer = @kBenutzer ORDER BY cName";

        internal const string InsertSql = @"INSERT INTO Ticketsystem.tVordefinierteAntwort (kBenutzer, cName, cInhaltHtml) VALUES (@kBenutzer, @cName, @cInhaltHtml);
SELECT CAST(SCOPE_IDENTITY() AS INT);";

        /// <summary>
        /// Because of the kBenutzer condition, an answer key belonging to another user matches no
        /// row; the update then changes nothing and raises no error.
        /// </summary>
        internal const string UpdateSql = @"UPDATE Ticketsystem.tVordefinierteAntwort SET cName = @cName, cInhaltHtml = @cInhaltHtml
WHERE kVordefinierteAntwort = @kVordefinierteAntwort AND kBenutzer = @kBenutzer";

        internal const string DeleteSql = "DELETE FROM Ticketsystem.tVordefinierteAntwort WHERE kVordefinierteAntwort = @kVordefinierteAntwort AND kBenutzer = @kBenutzer";

        /// <summary>
        /// A null cInhaltHtml becomes an empty string.
        /// </summary>
        public static IList<PredefinedAnswerModel> GetAll(BenutzerKey benutzer) =>
            TicketsystemDatabase.Query(SelectSql, r => new PredefinedAnswerModel(r.GetInt("kVordefinierteAntwort"), r.GetString("cName"), r.GetString("cInhaltHtml") ?? string.Empty),
                ("@kBenutzer", benutzer.Identifier));

        /// <summary>Stores a new answer or changes a stored one; returns it with its key.</summary>
        public static PredefinedAnswerModel Save(PredefinedAnswerModel answer, BenutzerKey benutzer)
        {
            if (answer.Key > 0)
            {
                TicketsystemDatabase.Execute(UpdateSql, ("@kVordefinierteAntwort", answer.Key), ("@kBenutzer", benutzer.Identifier), ("@cName", answer.Name),
                    ("@cInhaltHtml", answer.HtmlContent));
                return answer;
            }

            // Scalar takes an explicit connection, and null here means the insert runs without a
            // transaction.
            using var connection = TicketsystemDatabase.Open();
            var key = Convert.ToInt32(TicketsystemDatabase.Scalar(connection, null, InsertSql, ("@kBenutzer", benutzer.Identifier), ("@cName", answer.Name),
                ("@cInhaltHtml", answer.HtmlContent)));
            return new PredefinedAnswerModel(key, answer.Name, answer.HtmlContent);
        }

        /// <summary>
        /// Like the update, this deletes only when the key belongs to the given user.
        /// </summary>
        public static void Delete(PredefinedAnswerModel answer, BenutzerKey benutzer) =>
            TicketsystemDatabase.Execute(DeleteSql, ("@kVordefinierteAntwort", answer.Key), ("@kBenutzer", benutzer.Identifier));
    }
}
