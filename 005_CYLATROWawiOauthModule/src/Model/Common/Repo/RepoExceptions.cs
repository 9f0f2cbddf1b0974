namespace CYLATRO.Wawi.Oauth.Module.Model.Common.Repo;

/// <summary>
/// Error: {0} already exists in the database.
/// </summary>
public class EntityAlreadyExistsException : Exception
{
    internal EntityAlreadyExistsException(object id)
    {
        Id = id;
    }

    public object Id { get; }
}

/// <summary>
/// Error: {0} not found in Database.
/// </summary>
public class EntityNotFoundException : Exception
{
    internal EntityNotFoundException(object id)
    {
        Id = id;
    }

    public object Id { get; }
}
