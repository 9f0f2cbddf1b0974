/*
 * Declares a callback for objects that react to being deactivated.
 */
namespace CYLATRO.Infrastructure.Shared
{
    public interface IDeactivateAware
    {
        #region Public

        void OnDeactivate();

        #endregion
    }
}
