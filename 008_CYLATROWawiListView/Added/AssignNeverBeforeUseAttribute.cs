namespace CYLATRO.Wawi.ListView;

/// <summary>
/// Marks a field that is always assigned before it is read (a reader's note; it has no effect).
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
internal sealed class AssignNeverBeforeUseAttribute : Attribute
{
}
