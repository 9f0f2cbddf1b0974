namespace CYLATRO.Database.ResultSetReaders
{
    public enum MultipleResultSetsOption
    {
        Single,
        First,
        /// <summary>
        /// Single expects one result set, First reads only the first, All reads every set.
        /// </summary>
        All,
        /// <summary>
        /// Other names of First: read the first result set and ignore the rest.
        /// </summary>
        ReadFirst = First,
        Ignore = First
    }
}
