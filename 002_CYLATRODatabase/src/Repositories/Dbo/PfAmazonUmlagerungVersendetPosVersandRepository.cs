/*
 * Adds no members of its own. The base fetches one pf_amazon_umlagerung_versendet_pos_versand row
 * by its int key and returns null when it is absent, and each constructor forwards its connection
 * argument unchanged.
 */
namespace CYLATRO.Database.Repositories.Dbo
{
    using System.Data;

    using CYLATRO.Database.Entities.Dbo;
    using CYLATRO.Shared.Extensions;

    public class PfAmazonUmlagerungVersendetPosVersandRepository : PfAmazonUmlagerungVersendetPosVersandRepositoryBase
    {
        public PfAmazonUmlagerungVersendetPosVersandRepository(DbConnectionFactory factory) : base(factory)
        {
        }

        public PfAmazonUmlagerungVersendetPosVersandRepository(IDbConnection connection, bool disposeConnection)
            : base(connection, disposeConnection)
        {
        }

        public PfAmazonUmlagerungVersendetPosVersandRepository(IDatabaseConnection connection)
            : base(connection)
        {
        }
    }
}
