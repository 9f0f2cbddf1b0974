namespace cylatroCore.Classes.Encryption.Exceptions
{
    /// <summary>The secure vault cannot be opened by this user; its secrets have to be entered again.</summary>
    public sealed class ValidateAdminException : Exception
    {
        public ValidateAdminException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
