using System.Globalization;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Settings
{
    /// <summary>Settings of the mail fetching (Ticketsystem.tEinstellung), with defaults when a setting is not stored.</summary>
    public static class SettingsService
    {
        internal const string ChunkSizeSetting = "MailAbruf.Paketgroesse";
        internal const string TimeoutSetting = "MailAbruf.TimeoutSekunden";
        internal const int DefaultChunkSize = 20;
        internal const int DefaultTimeoutInSeconds = 60;

        /// <summary>How many mails one pass turns into tickets at a time.</summary>
        public static int GetChunkSizeForMailRetrieval() => ReadPositiveInt(ChunkSizeSetting, DefaultChunkSize);

        public static int GetTimeoutForMailSendAndReceiveInSeconds() => ReadPositiveInt(TimeoutSetting, DefaultTimeoutInSeconds);

        internal static int ReadPositiveInt(string name, int fallback)
        {
            var value = SettingsRepository.ReadSetting(name);
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed) && parsed > 0 ? parsed : fallback;
        }
    }
}
