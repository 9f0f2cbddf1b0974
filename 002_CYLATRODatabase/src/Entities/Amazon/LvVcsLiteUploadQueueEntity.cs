namespace CYLATRO.Database.Entities.Amazon
{
    /// <summary>
    /// Ansicht mit allen PDF-Uploads für VCS-Lite
    /// </summary>
    public class LvVcsLiteUploadQueueEntity : LvVcsLiteUploadQueueEntityBase
    {
    }
}
