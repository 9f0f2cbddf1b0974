/*
 * A content controller whose view model is exposed as type T.
 */
namespace CYLATRO.Wawi.Contracts.Mvcvm.Controller;

public interface IContentController<T> : IContentController
{
    T ViewModel { get; }
}
