using CYLATRO.Wawi.Editors.Core.Contracts.EigeneFelder;

namespace CYLATRO.Wawi.Editors.EigeneFelder.Presentation;

internal sealed partial class EigeneFelderContainerModel<TFeld>
    where TFeld : IEigenesFeld
{
    private static readonly Func<object, object> MemberwiseCopy =
        (Func<object, object>)Delegate.CreateDelegate(typeof(Func<object, object>),
            typeof(object).GetMethod(nameof(MemberwiseClone), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!);

    /// <summary>
    /// A field-by-field copy of the value, so writing the copy's slots leaves the caller's instance
    /// as it was.
    /// </summary>
    private static TFeld CreateCopy(TFeld eigenesFeld) => (TFeld)MemberwiseCopy(eigenesFeld);
}
