/*
 * An immutable holder for one scope id in the edit dialog's scope list.
 */
namespace CYLATRO.Wawi.Oauth.Module.UI.Config.EditDialog;

internal class ScopeViewModel
{
	internal ScopeViewModel(string id)
	{
		Id = id;
	}

	public string Id { get; }
}
