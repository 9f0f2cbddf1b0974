namespace CYLATRO.Data.Contracts
{
    /// <summary>
    /// An object that can copy itself together with the objects it owns.
    /// </summary>
    public interface IDeepCloneable<out T>
    {
        T DeepClone();
    }
}
