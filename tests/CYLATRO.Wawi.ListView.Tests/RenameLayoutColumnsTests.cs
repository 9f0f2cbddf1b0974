/*
 * Drives TableListViewLayoutService.RenameListViewLayoutColumns through a FakeConnection, whose
 * SELECT answers with one stored layout row. The layout JSON in the UPDATE is then deserialized
 * and checked. Covered: the key rename that keeps the user's header and format, the new original
 * header from the mapping, rewritten column references in Formats, and cache invalidation. Also
 * covered are a clash with an already stored column and the batching of list names under the
 * parameter limit.
 */
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen.GridLayout;
using CYLATRO.Database;
using CYLATRO.Wawi.ListView.ApplicationServices;
using Newtonsoft.Json;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J5: renaming columns in every stored layout of a list (dbo.tUserLayout).
/// </summary>
public class RenameLayoutColumnsTests
{
    /// <summary>
    /// Columns of the row the fake SELECT returns: layout id 7, user 5, list name "Artikel", and
    /// the serialized layout.
    /// </summary>
    private static readonly string[] LayoutColumns = { "kUserLayout", "kBenutzer", "cName", "cWert" };

    public RenameLayoutColumnsTests()
    {
        // As the program's start does: rows are read into entities through the reflection handler.
        CYLATRO.Domain.Base.Serialization.SerializationHandlerReflection.Register();
    }

    [Fact]
    public void A_renamed_column_is_rewritten_in_the_stored_layouts_keeping_its_settings_and_the_users_header()
    {
        // Preis has its own header and the N2 format, and Formats refers to [Preis]; Name is not
        // in the mapping.
        var stored = new GridLayout(new Dictionary<string, GridLayoutColumn>
        {
            ["Preis"] = Layouts.Column("Mein Preis", "Preis", "N2"),
            ["Name"] = Layouts.Column("Eigener Name", "Name"),
        }, "<Condition Expression=\"[Preis] > 0\" />");
        var fake = new FakeConnection
        {
            Respond = command => command.CommandText.Contains("SELECT")
                ? FakeConnection.Rows(LayoutColumns, new object[] { 7, 5, "Artikel", ListViewLayoutSerializer.Serialize(stored) })
                : new System.Data.DataTable()
        };
        var gateway = new FakeLayoutGateway();
        // One rename: Preis becomes VKPreis, with VK-Preis as the new original header.
        var mapping = new ListViewLayoutColumnRenameMappingCollection(new ListViewLayoutKey("Artikel", "Artikel"),
            new[] { new ListViewLayoutColumnRenameMapping("Preis", "VKPreis", "VK-Preis") });

        new TableListViewLayoutService(gateway).RenameListViewLayoutColumns(new DatabaseConnection(fake, false), mapping);

        // The first executed command is the read; it filters by list name through a parameter,
        // here a single @p0.
        var select = fake.Executed.First();
        Assert.Contains("FROM dbo.tUserLayout", select.Text);
        Assert.Contains("WHERE tUserLayout.cName IN (@p0)", select.Text);
        Assert.Equal("Artikel", select["@p0"]);
        var update = fake.Executed.Single(e => e.Text.Contains("UPDATE"));
        // The UPDATE carries several parameters; the layout JSON is the only string among them
        // that contains "Columns".
        var written = JsonConvert.DeserializeObject<GridLayout>(update.Parameters.Select(p => p.Value).OfType<string>().Single(v => v.Contains("Columns")));
        // The renamed column keeps its position ahead of Name.
        Assert.Equal(new[] { "VKPreis", "Name" }, written.Columns.Keys);
        // The user's header and the display format survive, and OriginalHeader takes the mapping's
        // value.
        Assert.Equal(("Mein Preis", "VK-Preis", "N2"), (written.Columns["VKPreis"].Header, written.Columns["VKPreis"].OriginalHeader, written.Columns["VKPreis"].DisplayFormat));
        Assert.Equal(("Eigener Name", "Name"), (written.Columns["Name"].Header, written.Columns["Name"].OriginalHeader));
        // The column reference inside the condition expression is renamed as well.
        Assert.Equal("<Condition Expression=\"[VKPreis] > 0\" />", written.Formats);
        Assert.True(gateway.CacheInvalidated);
    }

    [Fact]
    public void A_column_renamed_to_the_name_of_a_later_stored_column_leaves_that_column_in_place_instead_of_throwing()
    {
        // VKPreis is already stored after Preis, so the rename target is taken.
        var stored = new GridLayout(new Dictionary<string, GridLayoutColumn>
        {
            ["Preis"] = Layouts.Column("Mein Preis", "Preis"),
            ["VKPreis"] = Layouts.Column("Mein VK", "VK-Preis"),
        }, string.Empty);
        var fake = new FakeConnection
        {
            Respond = command => command.CommandText.Contains("SELECT")
                ? FakeConnection.Rows(LayoutColumns, new object[] { 7, 5, "Artikel", ListViewLayoutSerializer.Serialize(stored) })
                : new System.Data.DataTable()
        };
        var mapping = new ListViewLayoutColumnRenameMappingCollection(new ListViewLayoutKey("Artikel", "Artikel"),
            new[] { new ListViewLayoutColumnRenameMapping("Preis", "VKPreis", "VK-Preis") });

        new TableListViewLayoutService(new FakeLayoutGateway()).RenameListViewLayoutColumns(new DatabaseConnection(fake, false), mapping);

        var update = fake.Executed.Single(e => e.Text.Contains("UPDATE"));
        var written = JsonConvert.DeserializeObject<GridLayout>(update.Parameters.Select(p => p.Value).OfType<string>().Single(v => v.Contains("Columns")));
        // The stored VKPreis keeps its header "Mein VK", so the renamed Preis column did not
        // replace it.
        Assert.Equal("Mein VK", written.Columns["VKPreis"].Header);
    }

    [Fact]
    public void The_stored_layouts_are_read_in_batches_under_the_parameter_limit_and_nothing_is_written_without_a_rename()
    {
        // No responder is set; the test expects the reads to find nothing to rename.
        var fake = new FakeConnection();
        var gateway = new FakeLayoutGateway();
        // SQL Server accepts at most 2100 parameters per request, so 2100 list names do not fit in
        // one read.
        var mappings = Enumerable.Range(0, 2100)
            .Select(i => new ListViewLayoutColumnRenameMappingCollection(new ListViewLayoutKey($"Liste{i}", ""),
                new[] { new ListViewLayoutColumnRenameMapping("Alt", "Neu", "Neu") }))
            .ToList();

        new TableListViewLayoutService(gateway).RenameListViewLayoutColumns(new DatabaseConnection(fake, false), mappings);

        // Two reads, with 2099 and 1 parameters, and no other command.
        Assert.Equal(new[] { 2099, 1 }, fake.Executed.Select(e => e.Parameters.Count));
        // Parameter numbering restarts per batch: the 2100th name, Liste2099, is @p0 of the second
        // read.
        Assert.Equal("Liste2099", fake.Executed[1]["@p0"]);
        // Nothing was renamed, so the cache is left alone.
        Assert.False(gateway.CacheInvalidated);
    }
}
