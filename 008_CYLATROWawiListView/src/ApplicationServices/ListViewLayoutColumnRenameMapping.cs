/*
 * Holds one immutable column rename: the old column name, the new column name and the new header
 * text.
 */
namespace CYLATRO.Wawi.ListView.ApplicationServices;

public sealed class ListViewLayoutColumnRenameMapping
{
    public ListViewLayoutColumnRenameMapping(string oldName, string newName, string newHeader)
    {
        OldName = oldName;
        NewName = newName;
        NewHeader = newHeader;
    }

    public string OldName { get; }
    public string NewName { get; }
    public string NewHeader { get; }
}
