namespace CYLATRO.Database.ResultSetReaders
{
    public enum MultipleResultSetsOption
    {
        Single,
        First,
        /// <summary>
        /// Single expects one result set, First reads only the first, All reads every set.
        /// </summary>
        All
    }
}
