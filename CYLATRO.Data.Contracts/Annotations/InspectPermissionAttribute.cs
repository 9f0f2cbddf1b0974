using CYLATRO.Data.Contracts.TransferObjects.Authorization;

namespace CYLATRO.Data.Contracts.Annotations
{
    /// <summary>
    /// Shows (Read) or lets edit (Modify) a column only to users holding the right.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public sealed class InspectPermissionAttribute : Attribute
    {
        public InspectPermissionAttribute(TargetAccess targetAccess, BenutzerRecht benutzerRecht)
        {
            TargetAccess = targetAccess;
            BenutzerRecht = benutzerRecht;
        }

        public TargetAccess TargetAccess { get; }

        public BenutzerRecht BenutzerRecht { get; }
    }
}
