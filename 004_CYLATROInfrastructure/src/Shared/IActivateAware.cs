/*
 * Declares a callback for objects that react to being activated.
 */
namespace CYLATRO.Infrastructure.Shared
{
    public interface IActivateAware
    {
        #region Public

        void OnActivate();

        #endregion
    }
}
