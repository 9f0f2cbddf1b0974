using CYLATRO.Database;
using Microsoft.EntityFrameworkCore;

namespace CYLATRO.Framework.Database.EntityContext
{
    /// <summary>
    /// Base of the program's EF Core contexts: each context connects to the program's database with the connection
    /// string of <see cref="DbConnectionManager.Current"/>.
    /// </summary>
    public abstract class DbContextBase : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            if (!optionsBuilder.IsConfigured)
            {
                optionsBuilder.UseSqlServer(DbConnectionManager.Current.ConnectionString);
            }
        }
    }
}
