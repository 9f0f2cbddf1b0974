/*
 * OneToOne is the zero value and therefore the enum's default.
 */
namespace CYLATRO.Database.Structure
{
    internal enum ForeignKeyStyle
    {
        OneToOne,
        OneToMany
    }
}
