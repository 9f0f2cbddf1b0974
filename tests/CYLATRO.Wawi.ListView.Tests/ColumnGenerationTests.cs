/*
 * Checks which properties TableListViewColumnFactory turns into columns: publicly readable ones
 * not hidden by Browsable(false), with an interface's inherited members included after its own.
 * Collections marked with DynamicColumnGeneration become dynamic columns instead.
 */
using System.ComponentModel;
using CYLATRO.Wawi.ListView.Contracts.Annotations;
using CYLATRO.Wawi.ListView.TableListView;

namespace CYLATRO.Wawi.ListView.Tests;

/// <summary>
/// J12: which properties of a list's item type become columns.
/// </summary>
public class ColumnGenerationTests
{
    public interface INamed
    {
        string Name { get; }
    }

    public interface IArtikel : INamed
    {
        decimal Preis { get; }

        [Browsable(false)]
        int Intern { get; }

        [DynamicColumnGeneration("Sprache", "Text")]
        List<object> Bezeichnungen { get; }
    }

    public class Artikel
    {
        public string Nummer { get; set; }

        /// <summary>
        /// The getter is internal, so this property is not publicly readable and yields no column.
        /// </summary>
        public string Geheim { internal get; set; }
    }

    [Fact]
    public void Readable_public_properties_become_columns_and_marked_collections_dynamic_columns()
    {
        // Preis comes before the inherited Name; Intern and Bezeichnungen are left out.
        Assert.Equal(new[] { "Preis", "Name" }, TableListViewColumnFactory.GetPropertiesForColumnGeneration(typeof(IArtikel)).Select(p => p.Name));
        Assert.Equal(new[] { "Bezeichnungen" }, TableListViewColumnFactory.GetPropertiesForDynamicColumnGeneration(typeof(IArtikel)).Select(p => p.Name));
        Assert.Equal(new[] { "Nummer" }, TableListViewColumnFactory.GetPropertiesForColumnGeneration(typeof(Artikel)).Select(p => p.Name));
        Assert.Empty(TableListViewColumnFactory.GetPropertiesForDynamicColumnGeneration(typeof(Artikel)));
    }
}
