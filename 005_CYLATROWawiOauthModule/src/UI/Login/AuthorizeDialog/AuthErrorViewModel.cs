/*
 * Holds the error code and message of an AuthorizationException for the error view, with setters
 * going through SetField so bound controls see changes.
 */
using CYLATRO.Framework.Core.OAuth.Exceptions;
using CYLATRO.Mvvm.ViewModels;

namespace CYLATRO.Wawi.Oauth.Module.UI.Login.AuthorizeDialog;

public class AuthErrorViewModel : DeprecatedViewModelBase
{
  private string _errorCode;
  private string _message;

  /// <summary>
  /// Both values are copied once here, and a null exception throws at the first property read.
  /// </summary>
  internal AuthErrorViewModel(AuthorizationException exception)
  {
    this.ErrorCode = exception.ErrorCode;
    this.Message = ((Exception) exception).Message;
  }

  public string ErrorCode
  {
    get => this._errorCode;
    set => this.SetField<string>(ref this._errorCode, value, nameof (ErrorCode), false);
  }

  public string Message
  {
    get => this._message;
    set => this.SetField<string>(ref this._message, value, nameof (Message), false);
  }
}
