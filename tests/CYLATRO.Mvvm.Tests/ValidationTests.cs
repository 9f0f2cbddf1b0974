/*
 * Checks the validation framework on a small Person type with one rule: whole-object validation at
 * each ValidationCompleteness level, and the Validate call that sets the error texts a binding
 * reads. The rule is registered in the Person constructor, so every instance, including a nested
 * Partner, validates with it.
 */
using CYLATRO.Mvvm.Validation;

namespace CYLATRO.Mvvm.Tests;

public class ValidationTests
{
    private sealed class Person : ValidateableObjectBase
    {
        private string _name;

        public Person()
        {
            Validator.AddValidationRule(new PersonRule());
        }

        public string Name
        {
            get => _name;
            set => SetField(ref _name, value);
        }

        public string City { get; set; }

        public Person Partner { get; set; }
    }

    private sealed class PersonRule : ValidationRuleBase<Person>
    {
        /// <summary>
        /// Name fails when null or empty and City only when it is exactly "?"; Partner has no case
        /// of its own, so its failures can come only from validating the nested Person.
        /// </summary>
        public override string ValidateProperty(Person validationObject, string propertyName) => propertyName switch
        {
            nameof(Person.Name) when string.IsNullOrEmpty(validationObject.Name) => ValidationConstants.RequiredFieldMissing("Name"),
            nameof(Person.City) when validationObject.City == "?" => ValidationConstants.FieldValueIncorrect("City"),
            _ => ValidationConstants.NoError(),
        };
    }

    /// <summary>
    /// Full also walks into Partner and reports its failure under the dotted path, Relaxed stops at
    /// the object's own properties, and First stops after the first failure.
    /// </summary>
    [Theory]
    [InlineData(ValidationCompleteness.Full, new[] { "Name", "City", "Partner.Name" })]
    [InlineData(ValidationCompleteness.Relaxed, new[] { "Name", "City" })]
    [InlineData(ValidationCompleteness.First, new[] { "Name" })]
    public void An_object_is_validated_as_far_as_the_completeness_asks(ValidationCompleteness completeness, string[] failing)
    {
        // Name is left null, so this object fails Name and City and its Partner fails Name, which
        // gives at most three errors.
        var person = new Person { City = "?", Partner = new Person() };

        var result = person.Validator.ValidateObject(person, completeness);

        // Both sides are sorted, so only which properties failed counts, not the order the
        // validator reports them in.
        Assert.Equal(failing.OrderBy(x => x), result.Errors.Select(x => x.PropertyName).OrderBy(x => x));
        Assert.Equal(ValidationState.Failed, result.ValidationState);
    }

    [Fact]
    public void Validating_sets_the_error_shown_to_bindings_and_a_valid_object_clears_it()
    {
        var person = new Person();

        // A new Person has no Name, so this first call fails and stores the required-field text
        // both in Error and under the Name indexer.
        var firstValid = person.Validate();
        var errorWhileInvalid = person.Error;
        var cellError = person[nameof(Person.Name)];
        person.Name = "Anna";
        var secondValid = person.Validate();

        Assert.Equal((false, true), (firstValid, secondValid));
        Assert.Equal(ValidationConstants.RequiredFieldMissing("Name"), errorWhileInvalid);
        Assert.Equal(errorWhileInvalid, cellError);
        Assert.Equal(ValidationConstants.NoError(), person.Error);
    }
}
