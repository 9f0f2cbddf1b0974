namespace CYLATRO.Framework.Core.OAuth;

/// <summary>
/// Storage of OAuth configurations; reads hand out decrypted configurations.
/// </summary>
public interface IOAuthConfigRepo
{
    IOAuthConfig GetById(string id);

    IEnumerable<IOAuthConfig> All();

    IOAuthConfig Add(IOAuthConfig entity);

    IOAuthConfig AddOrUpdate(IOAuthConfig entity);

    IOAuthConfig Update(IOAuthConfig entity);

    void Delete(string id);
}
