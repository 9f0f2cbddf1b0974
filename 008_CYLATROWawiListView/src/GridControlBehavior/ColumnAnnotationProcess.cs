/*
 * A two-valued marker that names either a layout restore or a layout default.
 */
namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal enum ColumnAnnotationProcess
{
    LayoutRestore,
    LayoutDefault
}
