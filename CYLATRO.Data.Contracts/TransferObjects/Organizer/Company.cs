/*
 * Immutable name-and-address value; the constructor stores its four strings as given without any
 * check, so each of them may be null or empty.
 */
namespace CYLATRO.Data.Contracts.TransferObjects.Organizer
{
    /// <summary>Company name and address of a ticket's customer or supplier.</summary>
    public class Company
    {
        public Company(string name, string street, string city, string postalCode)
        {
            Name = name;
            Street = street;
            City = city;
            PostalCode = postalCode;
        }

        public string Name { get; }

        public string Street { get; }

        public string City { get; }

        public string PostalCode { get; }
    }
}
