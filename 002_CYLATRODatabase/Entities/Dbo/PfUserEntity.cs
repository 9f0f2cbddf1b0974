namespace CYLATRO.Database.Entities.Dbo
{
    /// <summary>
    /// A marketplace account (<c>dbo.pf_user</c>); all columns come from <see cref="PfUserEntityBase"/>.
    /// </summary>
    public class PfUserEntity : PfUserEntityBase
    {
    }
}
