using System.ComponentModel;
using CYLATRO.Shared.Patterns.Observable;

namespace CYLATRO.Mvvm.Validation;

/// <summary>
/// Observable object that validates itself through its Validator and reports the errors to
/// bindings (IDataErrorInfo). An error assigned from outside (AssignError) is shown as Error
/// until cleared.
/// </summary>
public abstract class ValidateableObjectBase : ObservableObject, IValidateable, IDataErrorInfo
{
    private IValidator _validator = new Validator();
    private string _error = ValidationConstants.NoError();

    public IValidator Validator
    {
        get => _validator;
        set => SetField(ref _validator, value ?? new Validator());
    }

    public string Error
    {
        get => _error;
        private set => SetField(ref _error, value);
    }

    public bool HasError => !ValidationConstants.IsNoError(Error);

    public string this[string columnName] => ValidateProperty(columnName);

    public string ValidateProperty(string propertyName) => Validator.ValidateProperty(this, propertyName);

    /// <summary>
    /// Validates all properties with the own validator; the errors become Error.
    /// </summary>
    public bool Validate() => Validate(Validator);

    public bool Validate(IValidator validator)
    {
        var result = (validator ?? Validator).ValidateObject(this, ValidationCompleteness.Full);
        Error = result.GetErrorSummary();
        RaisePropertyChanged(nameof(HasError));
        return result.ValidationState == ValidationState.Successful;
    }

    /// <summary>
    /// Sets the field like SetField; with validateProperty the object is validated again
    /// afterwards, so Error follows the new value.
    /// </summary>
    protected bool SetField<T>(ref T field, T value, string propertyName, bool validateProperty)
    {
        if (!SetField(ref field, value, propertyName))
        {
            return false;
        }

        if (validateProperty)
        {
            Validate();
        }

        return true;
    }

    public void AssignError(string error)
    {
        Error = error ?? ValidationConstants.NoError();
        RaisePropertyChanged(nameof(HasError));
    }

    public void ClearError() => AssignError(ValidationConstants.NoError());
}
