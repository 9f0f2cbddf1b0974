/*
 * Drives the data layer's public entry points against a FakeConnection and asserts on what reaches
 * it: the recorded SQL text and parameter values, the entities filled from fake result rows, and
 * the retry, event and transaction behaviour. Each test builds its own fake, whose Respond
 * delegate picks an answer per command, often by matching the command text, so the Statements
 * indexes in the assertions follow the order in which the layer sends its commands. Some string
 * columns travel in the form Hidden produces, while the entities expose plain text.
 * DbConnectionManager.Current and DbConnectionEvents.Instance are process-wide singletons, and the
 * serialization handlers are registered once, which is why test parallelization is switched off
 * for the assembly. The nested Test* classes are minimal mapped tables for the relation-loading
 * tests.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using CYLATRO.Database.Annotations;
using CYLATRO.Database.Entities;
using CYLATRO.Database.Entities.Amazon;
using CYLATRO.Database.Entities.Dbo;
using CYLATRO.Database.Entities.Ebay;
using CYLATRO.Database.Entities.Rechnung;
using CYLATRO.Database.Entities.Report;
using CYLATRO.Database.Entities.Verkauf;
using CYLATRO.Database.Maintenance;
using CYLATRO.Database.Repositories;
using CYLATRO.Database.Repositories.Dbo;
using CYLATRO.Domain.Base.Serialization;
using CYLATRO.Shared.ChangeTracking;
using CYLATRO.Shared.Obfuscation;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CYLATRO.Database.Tests;

/// <summary>
/// The jobs of the database layer followed through its own code down to the IDbConnection seam
/// (SQL Server itself can't run here): SQL text and parameters built, rows mapped back, rules applied.
/// </summary>
public class DatabaseJobTests
{
    /// <summary>
    /// Registers both handlers once, before any test of this class runs, so every test maps rows
    /// with the same handler set.
    /// </summary>
    static DatabaseJobTests()
    {
        // As the start does: rows are (de)serialized by the domain base's handlers.
        SerializationHandlerReflection.Register();
        SerializationHandlerVirtualPropertiesObject.Register();
    }

    /// <summary>
    /// Produces the stored form of a string column, so fake rows can carry what the layer would
    /// read from the table, and write assertions can compare parameter values against it.
    /// </summary>
    private static string Hidden(string text) => DefaultObfuscator.Instance.Obfuscate(text);

    private static int RowsIn(string sql) => Regex.Matches(sql, @"(VALUES |^)\(@", RegexOptions.Multiline).Count;

    /// <summary>
    /// Copies the entity into a new instance through the entities' copy mechanism (its interface is internal).
    /// </summary>
    private static T CopyOf<T>(T entity) where T : EntityBase, new()
    {
        // The target is a fresh default instance, so any value found on it afterwards was written
        // by CopyTo.
        var copy = new T();
        // The interface is looked up by name on EntityBase, and CopyTo is invoked on the source
        // with the target as its only argument. If EntityBase does not implement an interface of
        // that name, GetInterface returns null and this line throws NullReferenceException.
        typeof(EntityBase).GetInterface("ICloneableEntity").GetMethod("CopyTo").Invoke(entity, new object[] { copy });
        return copy;
    }

    [Fact]
    public void Connection_parameters_build_the_connection_string_and_the_manager_takes_them()
    {
        // With UserId and Password set, the built string uses a SQL login rather than integrated
        // security, and the connect timeout defaults to 120 seconds.
        var parameters = new DbConnectionParameters("127.0.0.1") { InitialDatabase = "Wawi", UserId = "sa", Password = "geheim" };
        var builder = new SqlConnectionStringBuilder(parameters.ConnectionString);
        Assert.Equal(("127.0.0.1", "Wawi", "sa", false, 120), (builder.DataSource, builder.InitialCatalog, builder.UserID, builder.IntegratedSecurity, builder.ConnectTimeout));

        Assert.False(parameters.ConnectionTest);
        // Switching ConnectionTest on shortens the connect timeout to 15 seconds. It is switched
        // off again before Setup, so the manager receives the 120-second string.
        parameters.ConnectionTest = true;
        Assert.True(parameters.ConnectionTest);
        Assert.Equal(15, new SqlConnectionStringBuilder(parameters.ConnectionString).ConnectTimeout);
        parameters.ConnectionTest = false;

        ConnectionChangedEventArgs changed = null;
        // The handler captures the event args to prove that Setup raised the change event on the
        // shared manager.
        DbConnectionManager.Current.CurrentConnectionParametersChanged += (_, e) => changed = e;
        Assert.True(DbConnectionManager.Current.Setup(parameters));
        Assert.NotNull(changed);
        Assert.Equal(("127.0.0.1", "Wawi"), (DbConnectionManager.Current.Server, DbConnectionManager.Current.InitialDatabase));
        // The connection handed out afterwards carries exactly the parameters' string.
        Assert.Equal(parameters.ConnectionString, DbConnectionManager.Current.GetDbConnection().ConnectionString);
    }

    [Fact]
    public void Raw_sql_binds_an_anonymous_object_as_parameters_and_returns_the_scalar()
    {
        // Every command is answered with 7, and the fake's ExecuteScalar returns a non-table
        // answer as it is.
        var db = new FakeConnection { Respond = _ => 7 };

        var count = db.ExecuteScalar<int>("SELECT COUNT(*) FROM dbo.tWartungsDaten WHERE cInhalt = @inhalt", new { inhalt = "x" });

        Assert.Equal(7, count);
        // The anonymous object's property inhalt becomes the parameter @inhalt.
        Assert.Equal("x", db.Statements.Single()["@inhalt"]);
        // The layer closes the connection it opened for the call.
        Assert.Equal(ConnectionState.Closed, db.State);
    }

    [Fact]
    public void Query_reads_rows_into_entities_through_the_column_converters()
    {
        var day = new DateTime(2024, 5, 1);
        // The fake row holds the text columns in stored form and the date unchanged; the
        // converters must turn the text back into plain strings.
        var db = new FakeConnection
        {
            Respond = _ => FakeConnection.Rows(new[] { "kWartungsDaten", "cKatalog", "cInhalt", "dWartungsDatenTag" },
                new object[] { 4, Hidden("Lieferant"), Hidden("Inhalt"), day })
        };

        var rows = db.Query<WartungsDatenEntity>("SELECT * FROM dbo.tWartungsDaten WHERE kWartungsDaten = @id", new SqlParameter("@id", 4));

        var row = Assert.Single(rows);
        // dWartungsDatenTag lands in NutzungsTag, so the mapping follows the column attribute, not
        // the property name.
        Assert.Equal((4, "Lieferant", "Inhalt", day), (row.Id, row.Katalog, row.Inhalt, row.NutzungsTag));
        Assert.Equal(4, db.Statements.Single()["@id"]);
    }

    [Fact]
    public void FindAllWhere_selects_the_mapped_columns_of_the_table_with_the_filter()
    {
        var db = new FakeConnection();

        // The cast to object picks the overload that reads parameters from an anonymous object.
        db.FindAllWhere<WartungsDatenEntity>("WHERE tWartungsDaten.cKatalog = @k", (object)new { k = "x" });

        var sql = db.Statements.Single();
        // The caller's filter is wrapped in parentheses after WHERE, and every column is selected
        // qualified by the table alias and re-aliased to its own name.
        Assert.Matches(@"(?s)SELECT\s+\[tWartungsDaten\]\.\[kWartungsDaten\] AS \[kWartungsDaten\],.*FROM\s+\[dbo\]\.\[tWartungsDaten\] AS \[tWartungsDaten\]\s+WHERE\s+\(tWartungsDaten\.cKatalog = @k\)", sql.Text);
        Assert.Equal("x", sql["@k"]);
    }

    [Fact]
    public void Fluent_selection_translates_the_expression_to_tsql_with_exact_literals()
    {
        var db = new FakeConnection();

        // The value 1.005m checks that decimal constants are written without rounding.
        db.Select<Entities.SteuerFinanzen.SteuersatzEntity>().Where(x => x.Steuersatz == 1.005m && x.SteuerzoneId == 3).OrderBy(x => x.Id).Take(1).FindAll();

        var sql = db.Statements.Single().Text;
        // Spellings of TOP with and without a space are both accepted, because the text is
        // normalised before the check.
        Assert.Contains("TOP(1)", sql.Replace("TOP (", "TOP("));
        // The \b anchor makes sure no further digits follow the literal.
        Assert.Matches(@"\[fSteuersatz\]\s*=\s*1\.005\b", sql);
        Assert.Matches(@"\[kSteuerzone\]\s*=\s*3\b", sql);
        Assert.Contains("ORDER BY", sql);
    }

    [Fact]
    public void Identity_insert_writes_the_converted_columns_and_reads_the_new_ids_back()
    {
        // Answers with ids 100, 101, … one per row tuple in the INSERT. With two entities the
        // answer has rows 100 and 101, which are assigned back in insert order.
        var db = new FakeConnection { Respond = c => FakeConnection.Rows(new[] { "Id" }, Enumerable.Range(100, RowsIn(c.CommandText)).Select(i => new object[] { i }).ToArray()) };
        var vorlagen = new[] { new VorlageEntity { Name = "A", OriginVersion = new Version(1, 2, 3, 4) }, new VorlageEntity { Name = "B" } };

        db.Create(vorlagen);

        var insert = db.Statements.Single();
        Assert.Contains("INSERT INTO [Report].[tVorlage]", insert.Text);
        Assert.Contains("OUTPUT INSERTED.[kVorlage]", insert.Text);
        // The identity key column is left out of the column list and comes back only through
        // OUTPUT INSERTED.
        Assert.DoesNotContain("[kVorlage],", insert.Text);
        Assert.Equal(new object[] { "1.2.3.4", "1.0.0.0" }, insert.Parameters.Where(p => p.Key.StartsWith("@cOriginVersion")).Select(p => p.Value));
        Assert.Equal(new[] { 100, 101 }, vorlagen.Select(v => v.Id));
    }

    [Fact]
    public void Tpk_insert_takes_the_key_from_spGetAndUpdatePK_and_writes_the_secret_obfuscated()
    {
        // Only the key-allocation command gets a row. The INSERT gets null, which the fake counts
        // as one affected row.
        var db = new FakeConnection { Respond = c => c.CommandText.Contains("spGetAndUpdatePK") ? FakeConnection.Rows(new[] { "pk" }, new object[] { 42 }) : null };
        var user = new EbayUserEntity { Login = "shop", Passwort = "geheim" };

        db.Create(new[] { user });

        var key = db.Statements[0];
        // The allocation is a separate command, run before the INSERT and keyed by the table name.
        Assert.Equal(("EXEC [dbo].[spGetAndUpdatePK] @table", "ebay_user"), (key.Text, key["@table"]));
        var insert = db.Statements[1];
        Assert.StartsWith("INSERT INTO [dbo].[ebay_user] ([kEbayuser], ", insert.Text);
        // The allocated 42 is written as the key parameter and copied back into EbayuserId, and
        // the password goes out in stored form.
        Assert.Equal((42, Hidden("geheim")), (insert["@kEbayuser"], insert["@passwort"]));
        Assert.Equal(42, user.EbayuserId);
    }

    [Fact]
    public void Manual_key_insert_and_keyless_view_insert_send_every_column_as_a_parameter()
    {
        var db = new FakeConnection();

        // WartungsDatenEntity carries its own key, so no id is allocated or read back, and the key
        // column comes first in the list.
        db.Create(new[] { new WartungsDatenEntity(7, "Lieferant", "x", new DateTime(2024, 1, 2)) });
        db.Create(new[] { new EbayItemCustomPoliciesEntity { ItemId = 1, EbayuserId = 2, Id = "P", Type = "Return" } });

        var manual = db.Statements[0];
        Assert.Matches(@"INSERT INTO \[dbo\]\.\[tWartungsDaten\] \(\[kWartungsDaten\], \[cKatalog\], \[cInhalt\], \[dWartungsDatenTag\]\)", manual.Text);
        Assert.Equal((7, Hidden("Lieferant")), (manual["@kWartungsDaten"], manual["@cKatalog"]));
        var keyless = db.Statements[1];
        Assert.Contains("INSERT INTO [Ebay].", keyless.Text);
        // The keyless entity's four values are sent in column order, with nothing added.
        Assert.Equal(new object[] { 1, 2, "P", "Return" }, keyless.Parameters.Select(p => p.Value));
    }

    [Fact]
    public void CreateOrUpdate_merges_on_the_given_constraint()
    {
        var db = new FakeConnection();

        // The constraint named here decides which columns the MERGE matches on.
        db.CreateOrUpdate(new[] { new WartungsDatenEntity(7, "Lieferant", "x", DateTime.Today) }, WartungsDatenEntityBase.Constraints.PK_dbo_tWartungsDaten);

        var merge = db.Statements.Single().Text;
        // HOLDLOCK keeps the matched range locked for the whole MERGE, so a concurrent MERGE of
        // the same key cannot insert between the match and the insert.
        Assert.Contains("MERGE INTO [dbo].[tWartungsDaten] WITH (HOLDLOCK)", merge);
        Assert.Matches(@"ON .*Target\.\[kWartungsDaten\] = Source\.\[kWartungsDaten\]", merge);
        Assert.Contains("WHEN NOT MATCHED", merge);
    }

    [Fact]
    public void Update_writes_only_the_changed_columns_and_delete_removes_by_key()
    {
        // SELECTs get one row with key 4. UPDATE and DELETE get 1, which the fake returns as the
        // affected-row count.
        var db = new FakeConnection { Respond = c => c.CommandText.StartsWith("SELECT") ? FakeConnection.Rows(new[] { "kWartungsDaten", "cKatalog", "cInhalt", "dWartungsDatenTag" }, new object[] { 4, Hidden("K"), Hidden("alt"), DateTime.Today }) : 1 };
        var repository = new WartungsDatenRepository(db, false);
        var loaded = db.Query<WartungsDatenEntity>("SELECT * FROM dbo.tWartungsDaten").Single();
        loaded.Inhalt = "neu";

        // Statement 0 is the SELECT above, statement 1 is this UPDATE and statement 2 is the
        // DELETE.
        repository.Update(new[] { loaded });
        var deleted = repository.Delete(new[] { loaded });

        var update = db.Statements[1];
        // Only cInhalt was changed, so it is the only SET column; the _0 suffix numbers the entity
        // within the batch.
        Assert.Equal("UPDATE [dbo].[tWartungsDaten] SET cInhalt = @cInhalt_0 WHERE kWartungsDaten = @kWartungsDaten_0;", update.Text.Trim());
        Assert.Equal((Hidden("neu"), 4), (update["@cInhalt_0"], update["@kWartungsDaten_0"]));
        // The key list goes into the single parameter @p.
        Assert.Equal("DELETE FROM [dbo].[tWartungsDaten] WHERE [kWartungsDaten] IN (@p);", db.Statements[2].Text);
        // Delete returns the fake's affected-row count, here 1.
        Assert.Equal(1, deleted);

        // A second Update with no new change sends no command, so the count stays at 3.
        repository.Update(new[] { loaded });
        Assert.Equal(3, db.Statements.Count);
    }

    [Fact]
    public void An_id_changed_through_its_key_property_is_written_on_update()
    {
        // One row serves both queries, and each entity reads only its own columns from it:
        // einloesung gets key 4 and AuftragId 10, eigenschaft gets key 5 and EigenschaftWertId 20.
        var db = new FakeConnection { Respond = c => c.CommandText.StartsWith("SELECT") ? FakeConnection.Rows(new[] { "kVoucherEinloesungen", "kAuftrag", "kGutschriftEigenschaft", "kEigenschaftWert" }, new object[] { 4, 10, 5, 20 }) : 1 };
        var einloesung = db.Query<VoucherEinloesungenEntity>("SELECT * FROM dbo.tVoucherEinloesungen").Single();
        var eigenschaft = db.Query<GutschrifteigenschaftEntity>("SELECT * FROM dbo.tgutschrifteigenschaft").Single();
        einloesung.AuftragId = 11;
        eigenschaft.EigenschaftWertId = 21;

        new VoucherEinloesungenRepository(db, false).Update(new[] { einloesung });
        new GutschrifteigenschaftRepository(db, false).Update(new[] { eigenschaft });

        // Statements 0 and 1 are the SELECTs. The changed foreign ids go out as SET values, while
        // the WHERE keeps each entity's original key.
        Assert.Equal((11, 4), (db.Statements[2]["@kAuftrag_0"], db.Statements[2]["@kVoucherEinloesungen_0"]));
        Assert.Equal((21, 5), (db.Statements[3]["@kEigenschaftWert_0"], db.Statements[3]["@kGutschriftEigenschaft_0"]));
    }

    [Fact]
    public void A_copied_entity_keeps_the_ids_held_in_its_keys()
    {
        // Each case checks an id held in a key property; a copy that skipped it would show 0 or
        // null.
        Assert.Equal(5, CopyOf(new AmazonbestellpositionVCSZuordnungEntity { RechnungPositionId = 5 }).RechnungPositionId);
        var gutschrift = CopyOf(new GutschriftEntity { Id = 3, RechnungId = 4, PlattformId = 6 });
        Assert.Equal((3, 4, 6), (gutschrift.Id, gutschrift.RechnungId, gutschrift.PlattformId));
        var scx = CopyOf(new ShopScxEntity { ShopId = 7, VersandartId = 8 });
        Assert.Equal((7, (int?)8), (scx.ShopId, scx.VersandartId));
        Assert.Equal(9, CopyOf(new ZahlungsartEntity { Id = 9 }).Id);
        Assert.Equal(10, CopyOf(new RechnungTextEntity { RechnungId = 10 }).RechnungId);
        var kosten = CopyOf(new AuftragkostenEntity { Id = 11, AuftragId = 12, AuftragPositionId = 13 });
        Assert.Equal((11, 12, (int?)13), (kosten.Id, kosten.AuftragId, kosten.AuftragPositionId));
        Assert.Equal("neu", CopyOf(new RechnungPositionTextEntity { Hinweis = "neu" }).Hinweis);
        Assert.Equal(14, CopyOf(new ShopVoucherCloudEntity { ShopId = 14 }).ShopId);
        var voucher = CopyOf(new VoucherEinloesungenEntity { Id = 15, AuftragId = 16, ZahlungsartId = 17 });
        Assert.Equal((15, 16, (int?)17), (voucher.Id, voucher.AuftragId, voucher.ZahlungsartId));
        Assert.Equal(18, CopyOf(new RechnungStornierbarEntity { RechnungId = 18 }).RechnungId);
        Assert.Equal("A1", CopyOf(new RechnungStornierbarEntity { Rechnungsnr = "A1" }).Rechnungsnr);
        var eigenschaft = CopyOf(new GutschrifteigenschaftEntity { Id = 19, GutschriftPosId = 20 });
        Assert.Equal((19, (int?)20), (eigenschaft.Id, eigenschaft.GutschriftPosId));
    }

    [Fact]
    public void SmartSync_of_a_tracked_list_deletes_updates_and_creates_what_changed()
    {
        var db = new FakeConnection();
        var kept = new WartungsDatenEntity(1, "K", "a", DateTime.Today);
        var changed = new WartungsDatenEntity(2, "K", "b", DateTime.Today);
        var removed = new WartungsDatenEntity(3, "K", "c", DateTime.Today);
        // AcceptChanges marks all three entities as unchanged before the list starts tracking
        // them.
        foreach (var entity in new[] { kept, changed, removed })
            ((System.ComponentModel.IChangeTracking)entity).AcceptChanges();
        var list = new ChangeTrackingCollection<WartungsDatenEntity>(new[] { kept, changed, removed });
        // From here the list records one removal, one changed item and one addition.
        list.Remove(removed);
        changed.Inhalt = "neu";
        list.Add(new WartungsDatenEntity(4, "K", "d", DateTime.Today));

        new WartungsDatenRepository(db, false).SmartSync(list);

        // SmartSync sends the delete first, then the update, then the insert.
        Assert.Collection(db.Statements,
            delete => Assert.Equal(3, delete["@p"]),
            update => Assert.StartsWith("UPDATE [dbo].[tWartungsDaten] SET cInhalt = @cInhalt_0", update.Text),
            insert => Assert.Equal(4, insert["@kWartungsDaten"]));
    }

    [Fact]
    public void SmartSync_of_an_untracked_list_updates_stored_and_creates_new_changed_entities()
    {
        // The existence checks (SELECT TOP(1) 1) answer 1 only for key 1 and DBNull otherwise, so
        // entity 1 counts as stored and entity 3 as new. Write commands get 1.
        var db = new FakeConnection { Respond = c => c.CommandText.StartsWith("SELECT TOP(1) 1") ? (c.Parameters.Cast<IDataParameter>().Single().Value is 1 ? 1 : DBNull.Value) : 1 };
        var stored = new WartungsDatenEntity(1, "K", "a", DateTime.Today);
        // clean is accepted, so it has no changes and is neither checked nor written.
        var clean = new WartungsDatenEntity(2, "K", "b", DateTime.Today);
        ((System.ComponentModel.IChangeTracking)clean).AcceptChanges();

        new WartungsDatenRepository(db, false).SmartSync(new List<WartungsDatenEntity> { stored, clean, new WartungsDatenEntity(3, "K", "c", DateTime.Today) });

        var writes = db.Statements.Where(s => !s.Text.StartsWith("SELECT")).ToList();
        // Exactly two existence checks run, one for entity 1 and one for entity 3.
        Assert.Equal(2, db.Statements.Count - writes.Count);
        Assert.Collection(writes,
            update => Assert.Equal(1, update["@kWartungsDaten_0"]),
            insert => Assert.Equal(3, insert["@kWartungsDaten"]));
    }

    [Fact]
    public void SmartSync_saves_a_new_parent_whose_child_list_is_null()
    {
        // Every command gets a row with Id 7, so the parent's identity INSERT reads back 7.
        var db = new FakeConnection { Respond = _ => FakeConnection.Rows(new[] { "Id" }, new object[] { 7 }) };
        // The child list is null rather than empty, so saving must not walk it.
        var parent = new TestEltern { Kinder = null };

        db.SmartSync(new List<TestEltern> { parent });

        Assert.Equal(7, parent.Id);
    }

    [Theory]
    [InlineData(1000, new[] { 999, 1 })]
    [InlineData(600, new[] { 501, 99 })]
    public void Multi_row_inserts_are_chunked_at_999_rows_and_2000_parameters(int count, int[] chunks)
    {
        // Each INSERT gets one id per row tuple it contains, so every chunk reads back as many ids
        // as it has rows.
        var db = new FakeConnection { Respond = c => FakeConnection.Rows(new[] { "Id" }, Enumerable.Range(1, RowsIn(c.CommandText)).Select(i => new object[] { i }).ToArray()) };

        // The EbayUsersitesEntity rows split at 999 rows (1000 → 999 + 1). The 600
        // WartungsDatenEntity rows are expected as 501 + 99.
        if (count == 1000)
            db.Create(Enumerable.Range(0, count).Select(i => new EbayUsersitesEntity { EbayuserId = 1, SiteId = i }).ToList());
        else
            db.Create(Enumerable.Range(0, count).Select(i => new WartungsDatenEntity(i + 1, "K", "x", DateTime.Today)).ToList());

        Assert.Equal(chunks, db.Statements.Select(s => RowsIn(s.Text)));
        // Every statement stays within 2100 parameters, the SQL Server limit per command.
        Assert.All(db.Statements, s => Assert.InRange(s.Parameters.Count, 1, 2100));
    }

    [Theory]
    [InlineData(1205, 3)]
    [InlineData(547, 1)]
    public void Deadlocks_are_retried_other_sql_errors_are_not(int errorNumber, int expectedRuns)
    {
        var runs = 0;
        // The first two runs throw the given error number and the third returns 1. For 1205 the
        // call is retried until the third run succeeds; for 547 the first error ends it.
        var db = new FakeConnection { Respond = _ => ++runs < 3 ? throw FakeConnection.SqlError(errorNumber) : 1 };

        var error = Record.Exception(() => db.ExecuteNonQuery("UPDATE dbo.tWartungsDaten SET cInhalt = @x", new { x = "y" }));

        Assert.Equal(expectedRuns, runs);
        // A retried deadlock leaves no exception, while any other error number surfaces one.
        Assert.Equal(errorNumber == 1205, error == null);
    }

    [Fact]
    public void A_lost_connection_nested_in_another_error_reaches_the_handlers_as_SqlException()
    {
        SqlException seen = null;
        // ConnectionLost belongs to a shared singleton, so the handler is removed in finally and
        // later tests are not affected.
        EventHandler<ConnectionLostEventArgs> handler = (_, e) => seen = e.Error;
        DbConnectionEvents.Instance.ConnectionLost += handler;
        try
        {
            // The SqlException sits as the inner exception, with severity 20 instead of the
            // default 16, and the outer exception still reaches the caller.
            var db = new FakeConnection { Respond = _ => throw new InvalidOperationException("Lesefehler", FakeConnection.SqlError(10054, 20)) };

            Assert.Throws<InvalidOperationException>(() => db.ExecuteNonQuery("SELECT 1"));
            // The handler received the inner SqlException, so the layer looks below the outer
            // exception.
            Assert.Equal(10054, seen.Number);
        }
        finally
        {
            DbConnectionEvents.Instance.ConnectionLost -= handler;
        }
    }

    [Fact]
    public void ExecuteTransaction_with_a_result_commits()
    {
        var db = new FakeConnection();

        // The fake keeps the transaction it started, which makes the commit visible on db
        // afterwards.
        var result = new DatabaseConnection(db, false).ExecuteTransaction(() => 5);

        Assert.Equal(5, result);
        Assert.True(db.Transaction.Committed);
    }

    [Fact]
    public void A_wrapped_task_without_success_code_completes_when_its_task_does()
    {
        // TaskWrapper is internal, so its generic WrapTask is found by name and closed over int,
        // int.
        var wrap = typeof(DbConnectionManager).Assembly.GetType("CYLATRO.Database.TaskWrapper").GetMethod("WrapTask").MakeGenericMethod(typeof(int), typeof(int));

        // Only the task is given; the other four arguments are null.
        var wrapped = (Task<int>)wrap.Invoke(null, new object[] { Task.FromResult(1), null, null, null, null });

        // Waits at most 5 seconds, so a wrapper that never completes fails the test instead of
        // hanging it.
        Assert.True(wrapped.Wait(TimeSpan.FromSeconds(5)));
    }

    [Fact]
    public async Task A_wrapped_task_whose_cleanup_code_throws_fails_and_disposes_its_item()
    {
        var wrap = typeof(DbConnectionManager).Assembly.GetType("CYLATRO.Database.TaskWrapper").GetMethod("WrapTask").MakeGenericMethod(typeof(int), typeof(int));
        var item = new MemoryStream();

        // The second argument throws when called, and the fifth is a stream whose disposal can be
        // observed.
        var wrapped = (Task<int>)wrap.Invoke(null, new object[] { Task.FromResult(1), new Func<int, int>(_ => throw new InvalidOperationException()), null, null, item });

        await Assert.ThrowsAsync<InvalidOperationException>(() => wrapped.WaitAsync(TimeSpan.FromSeconds(5)));
        // A disposed MemoryStream reports CanRead as false. Disposal may come after the task has
        // failed, so the check polls for up to 5 seconds.
        Assert.True(SpinWait.SpinUntil(() => !item.CanRead, TimeSpan.FromSeconds(5)));
    }

    [Fact]
    public void Delete_with_relations_returns_the_number_of_deleted_rows()
    {
        // DELETE commands report 3 rows; every other command gets null, which gives empty readers.
        var db = new FakeConnection { Respond = c => c.CommandText.StartsWith("DELETE") ? 3 : null };

        var rows = db.Delete(new[] { 1, 2, 3 }.Select(i => new WartungsDatenEntity(i, "K", "x", DateTime.Today)).ToList());

        Assert.Equal(3, rows);
    }

    [Fact]
    public void Find_last_with_child_relations_adds_each_filter_parameter_once()
    {
        // The child query, whose text contains tTestKind, gets child 9 of parent 7; every other
        // command gets parent 7.
        var db = new FakeConnection
        {
            Respond = c => c.CommandText.Contains("tTestKind")
                ? FakeConnection.Rows(new[] { "kTestKind", "kTestEltern" }, new object[] { 9, 7 })
                : FakeConnection.Rows(new[] { "kTestEltern" }, new object[] { 7 })
        };

        var parent = db.Select<TestEltern>().Where("tTestEltern.kTestEltern = @id", new { id = 7 }).FindLast();

        Assert.Equal(9, Assert.Single(parent.Kinder).Id);
        // Statement 1 is the child query. It repeats the root filter, but @id must appear among
        // its parameters exactly once.
        Assert.Equal(1, db.Statements[1].Parameters.Count(p => p.Key == "@id"));
    }

    [Fact]
    public void Great_grandchild_queries_join_back_to_the_filtered_root_in_find_all_and_find_last()
    {
        // Each level is answered by the table named after "FROM\n\t". Leaf queries get nothing, so
        // each run sends four queries: tree, branch, twig and leaf.
        var db = new FakeConnection
        {
            Respond = c => c.CommandText.Contains("FROM\n\t[dbo].[tTestBlatt]") ? null
                : c.CommandText.Contains("FROM\n\t[dbo].[tTestZweig]") ? FakeConnection.Rows(new[] { "kTestZweig", "kTestAst" }, new object[] { 3, 5 })
                : c.CommandText.Contains("FROM\n\t[dbo].[tTestAst]") ? FakeConnection.Rows(new[] { "kTestAst", "kTestBaum" }, new object[] { 5, 7 })
                : FakeConnection.Rows(new[] { "kTestBaum" }, new object[] { 7 })
        };

        db.Select<TestBaum>().Where("tTestBaum.kTestBaum = @id", new { id = 7 }).FindAll();
        db.Select<TestBaum>().Where("tTestBaum.kTestBaum = @id", new { id = 7 }).FindLast();

        // Statements 3 and 7 are the leaf queries of the two runs, and each must join up through
        // tTestAst to the root table so that the root filter applies.
        Assert.All(new[] { db.Statements[3].Text, db.Statements[7].Text }, blatt => Assert.Matches(@"(?s)FROM\s+\[dbo\]\.\[tTestBlatt\].*JOIN \[dbo\]\.\[tTestBaum\] AS \[tTestBaum\] ON \[tTestBaum\]\.\[kTestBaum\] = \[tTestAst\]\.\[kTestBaum\]", blatt));
    }

    [Fact]
    public void Find_last_filters_only_the_parents_own_table_by_their_internal_ids()
    {
        // The tTestBluete query gets nothing. Every other command gets one trunk row 7 with crown
        // 4, under both the plain and the Krone.-prefixed column name.
        var db = new FakeConnection
        {
            Respond = c => c.CommandText.Contains("FROM\n\t[dbo].[tTestBluete]") ? null
                : FakeConnection.Rows(new[] { "kTestStamm", "kTestKrone", "Krone.kTestKrone" }, new object[] { 7, 4, 4 })
        };

        db.Select<TestStamm>().Where("tTestStamm.kTestStamm = @id", new { id = 7 }).FindLast();

        var bluete = db.Statements[1].Text;
        // The child query filters by the InternalId values of the loaded parents.
        Assert.Contains("([tTestStamm].[InternalId] IN (7))", bluete);
        // TestKrone has no InternalId, so the related crown is not filtered this way.
        Assert.DoesNotContain("[Krone].[InternalId]", bluete);
    }

    [Fact]
    public void Fluent_selection_sends_a_contained_char_list_as_a_table_valued_parameter()
    {
        var db = new FakeConnection();
        // A captured list used with Contains is sent as a table-valued parameter instead of a
        // literal list.
        var kennungen = new List<char> { 'A', 'B' };

        db.Select<TestZeichen>().Where(x => kennungen.Contains(x.Kennung)).FindAll();

        var select = db.Statements.Single();
        Assert.Contains("IN (SELECT * FROM @tvp0)", select.Text);
        var rows = Assert.IsAssignableFrom<IEnumerable<Microsoft.SqlServer.Server.SqlDataRecord>>(select["@tvp0"]);
        // Each char becomes one record holding a one-character string.
        Assert.Equal(new[] { "A", "B" }, rows.Select(r => r.GetString(0)));
    }

    [Theory]
    [InlineData("128 KB", 131072L)]
    [InlineData("3 GB", 3221225472L)]
    public void Table_sizes_of_sp_spaceused_are_parsed_to_bytes(string size, long bytes)
    {
        // Units are powers of 1024: 128 KB = 128 × 1024 = 131072, and 3 GB = 3 × 1024³ =
        // 3221225472.
        Assert.Equal(bytes, TableSize.Parse(size));
    }

    [Table("tTestEltern", Schema = "dbo")]
    public class TestEltern
    {
        /// <summary>
        /// The key is an identity column, so Create reads the id back from the INSERT.
        /// </summary>
        [Column("kTestEltern", TypeName = "int"), Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        public int InternalId => Id;

        /// <summary>
        /// Parent and child share the kTestEltern column. The list starts empty, but one test sets
        /// it to null.
        /// </summary>
        [Relation("Kinder", "kTestEltern", "kTestEltern", false, 1)]
        public IList<TestKind> Kinder { get; set; } = new List<TestKind>();
    }

    /// <summary>
    /// Tree, branch, twig and leaf form a four-level chain for the great-grandchild join test.
    /// </summary>
    [Table("tTestBaum", Schema = "dbo")]
    public class TestBaum
    {
        [Column("kTestBaum", TypeName = "int"), Key]
        public int Id { get; set; }

        [Relation("Aeste", "kTestBaum", "kTestBaum", false, 5)]
        public IList<TestAst> Aeste { get; set; } = new List<TestAst>();
    }

    [Table("tTestAst", Schema = "dbo")]
    public class TestAst
    {
        [Column("kTestAst", TypeName = "int"), Key]
        public int Id { get; set; }

        [Column("kTestBaum", TypeName = "int")]
        public int BaumId { get; set; }

        [Relation("Zweige", "kTestAst", "kTestAst", false, 5)]
        public IList<TestZweig> Zweige { get; set; } = new List<TestZweig>();
    }

    [Table("tTestZweig", Schema = "dbo")]
    public class TestZweig
    {
        [Column("kTestZweig", TypeName = "int"), Key]
        public int Id { get; set; }

        [Column("kTestAst", TypeName = "int")]
        public int AstId { get; set; }

        [Relation("Blaetter", "kTestZweig", "kTestZweig", false, 5)]
        public IList<TestBlatt> Blaetter { get; set; } = new List<TestBlatt>();
    }

    [Table("tTestBlatt", Schema = "dbo")]
    public class TestBlatt
    {
        [Column("kTestBlatt", TypeName = "int"), Key]
        public int Id { get; set; }

        [Column("kTestZweig", TypeName = "int")]
        public int ZweigId { get; set; }
    }

    /// <summary>
    /// A trunk with a single related crown, which in turn owns a list of blossoms.
    /// </summary>
    [Table("tTestStamm", Schema = "dbo")]
    public class TestStamm
    {
        [Column("kTestStamm", TypeName = "int"), Key]
        public int Id { get; set; }

        /// <summary>
        /// Its value is what the blossom query's IN filter lists for the parents.
        /// </summary>
        public int InternalId => Id;

        [Column("kTestKrone", TypeName = "int")]
        public int KroneId { get; set; }

        /// <summary>
        /// A single related object rather than a list.
        /// </summary>
        [Relation("Krone", "kTestKrone", "kTestKrone", false, 5)]
        public TestKrone Krone { get; set; } = new TestKrone();
    }

    [Table("tTestKrone", Schema = "dbo")]
    public class TestKrone
    {
        [Column("kTestKrone", TypeName = "int"), Key]
        public int Id { get; set; }

        [Relation("Blueten", "kTestKrone", "kTestKrone", false, 5)]
        public IList<TestBluete> Blueten { get; set; } = new List<TestBluete>();
    }

    [Table("tTestBluete", Schema = "dbo")]
    public class TestBluete
    {
        [Column("kTestBluete", TypeName = "int"), Key]
        public int Id { get; set; }

        [Column("kTestKrone", TypeName = "int")]
        public int KroneId { get; set; }
    }

    [Table("tTestZeichen", Schema = "dbo")]
    public class TestZeichen
    {
        [Column("kTestZeichen", TypeName = "int"), Key]
        public int Id { get; set; }

        /// <summary>
        /// A char column mapped to nchar, whose values the table-valued parameter test sends as a
        /// list.
        /// </summary>
        [Column("cKennung", TypeName = "nchar")]
        public char Kennung { get; set; }
    }

    [Table("tTestKind", Schema = "dbo")]
    public class TestKind
    {
        [Column("kTestKind", TypeName = "int"), Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int Id { get; set; }

        [Column("kTestEltern", TypeName = "int")]
        public int ElternId { get; set; }
    }
}
