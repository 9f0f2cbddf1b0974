namespace cylatroDatabase.classes
{
    /// <summary>
    /// Legacy row classes of the database library.
    /// </summary>
    public static class cylatroDBClasses
    {
        /// <summary>
        /// A seller account of dbo.pf_user, named by its key kUser; the repricer calls are made for it.
        /// </summary>
        public class cylatroPf_user
        {
            public cylatroPf_user(int kUser)
            {
                this.kUser = kUser;
            }

            public int kUser { get; }
        }
    }
}
