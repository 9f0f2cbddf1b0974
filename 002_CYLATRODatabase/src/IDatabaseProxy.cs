/*
 * GetEntity returns an object; the covariant generic form hides it with a typed version.
 */
namespace CYLATRO.Database
{
    public interface IDatabaseProxy
    {
        object GetEntity();
    }

    public interface IDatabaseProxy<out T>: IDatabaseProxy
    {
        new T GetEntity();
    }
}
