/*
 * Accepts a missing callback; otherwise it requires an operation name and a data token that has
 * child values.
 */
namespace CYLATRO.Wawi.Oauth.Module.Model.Login.Callback;

internal static class WebCallbackHandler
{
    public static bool ProcessCallback(CallbackOperationBase? callback)
    {
        if (callback == null) return true;

        if (string.IsNullOrEmpty(callback.Operation) || callback.Data is not { HasValues: true })
            return false;

        return true;
    }
}
