namespace cylatroDatabase;

/// <summary>
/// What filling a list does with result columns that have no property: they are ignored.
/// </summary>
public enum MissingPropertiesMode
{
    Ignore = 0
}
